/*
 * Interstitial ad kinds: none, static or video.
 */
using UnityEngine;

public enum InterstitialType
{
    None,
    Static,
    Video
}
