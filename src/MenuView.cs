/*
 * Holds the menu canvas reference for other components.
 */
using UnityEngine;

public class MenuView : MonoBehaviour
{
    public GameObject menuCanvas;
}
