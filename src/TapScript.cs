/*
 * Logs a message on the frame the primary mouse button goes down, but only when a ray from the
 * main camera hits a physics collider and the pointer is over no UI element. It relies on
 * Camera.main and EventSystem.current both being present.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class TapScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (!IsPointerOverUIObject())
                    Debug.Log("CUBE CUBE CUBE");
            }
        }
    }

    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        // Every raycaster in the event system is queried, so a hit on any UI element counts as
        // being over UI.
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
}
