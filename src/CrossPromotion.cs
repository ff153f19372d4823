using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Cross promotion: downloads the promoted contents from APIBridge.API_URL and, once they are in,
/// shows the promotion thumbnail on the level finish view and reports its impression.
/// </summary>
public class CrossPromotion : MonoBehaviour
{
    private static CrossPromotion Instance;

    /// <summary>
    /// The raw response of the last successful download; empty until then.
    /// </summary>
    public static string contents = string.Empty;

    private static bool isContentDownloaded;
    private static GameObject thumbnail;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// onDone receives whether the download succeeded.
    /// </summary>
    public static void DownloadContents(Action<bool> onDone)
    {
        Instance.StartCoroutine(Instance.Download(onDone));
    }

    IEnumerator Download(Action<bool> onDone)
    {
        WWW www = new WWW(APIBridge.API_URL);
        yield return www;

        isContentDownloaded = string.IsNullOrEmpty(www.error);
        if (isContentDownloaded)
        {
            contents = www.text;
        }

        onDone(isContentDownloaded);
    }

    public static bool IsToShowThumbnail()
    {
        return isContentDownloaded;
    }

    public static void ShowThumbnail()
    {
        CloseThumbnail();

        thumbnail = Instantiate(InternalViewPrefabs.Instance.crossPromotionIcon, InternalViewManager.Instance.levelView.levelFinishCanvas.transform);

        // Fire and forget: the answer is not needed.
        new WWW(APIBridge.THUMBNAIL_VIDEO_IMPRESSION_URL);
    }

    public static void CloseThumbnail()
    {
        if (thumbnail != null)
        {
            Destroy(thumbnail);
            thumbnail = null;
        }
    }
}
