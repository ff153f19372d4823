/*
 * Rewrites the text five times a second with a frame rate rounded up from the last frame's
 * duration.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FPS : MonoBehaviour
{
    public Text FPS_Text;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("ShowFPS", 0f, 0.2f);
    }

    void ShowFPS()
    {
        FPS_Text.text = Mathf.CeilToInt(1 / Time.deltaTime).ToString();
    }
}
