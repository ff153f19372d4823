/*
 * Holds mutable static endpoint strings: a base API address plus two hit addresses for thumbnail
 * video clicks and impressions.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class APIBridge
{
    public static string API_URL = "http://promo-api.example/api";
    public static string THUMBNAIL_VIDEO_CLICK_URL = "http://promo-api.example/hits/thumbclick";
    public static string THUMBNAIL_VIDEO_IMPRESSION_URL = "http://promo-api.example/hits/thumb";
}
