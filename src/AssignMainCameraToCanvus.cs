/*
 * Assigns the scene's main camera to this object's Canvas on wake.
 */
using UnityEngine.UI;
using UnityEngine;

public class AssignMainCameraToCanvus : MonoBehaviour
{
    void Awake()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
    }
}
