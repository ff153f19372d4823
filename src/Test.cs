/*
 * Opens a news notification popup three seconds after start, and every frame copies GlobalData's
 * gameplay and game-over flags into public fields where they can be watched.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class Test : MonoBehaviour
{

    public bool isInGamePlay, isInGameOver;

    // Use this for initialization
    void Start()
    {
        // Invoke finds the method by its name as a string, so renaming ShowNewsPopup breaks this
        // call without a compile error.
        Invoke("ShowNewsPopup", 3f);
    }

    void ShowNewsPopup()
    {
        Notification.OpenPopUp(string.Empty, string.Empty, NotificationType.News);
    }

    // Update is called once per frame
    void Update()
    {
        isInGamePlay = GlobalData.isInGamePlay;
        isInGameOver = GlobalData.isInGameOver;
        
    }

}
