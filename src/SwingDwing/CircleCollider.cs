/*
 * Forwards this object's 2D trigger enter and exit, through SendMessageUpwards, as OnTriggerBegin
 * and OnTriggerEnd to itself and its parents.
 */
using UnityEngine;

namespace SwingDwing
{
    public class CircleCollider : MonoBehaviour {

        // Use this for initialization
        void Start ()
        {
            
        }

        void OnTriggerEnter2D(Collider2D col)
        {
            SendMessageUpwards("OnTriggerBegin", col);
            // Do an enter message
        }

        void OnTriggerExit2D(Collider2D col)
        {
            SendMessageUpwards("OnTriggerEnd", col);
        }
    }
}
