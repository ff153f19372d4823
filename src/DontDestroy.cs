/*
 * Keeps the first instance alive across scene loads and applies 60 fps and never-sleep settings
 * once; any later copy destroys itself.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    static DontDestroy Instance;
    void Awake()
    {
        if(Instance==null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            Application.targetFrameRate = 60;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
