/*
 * Full-screen ad kinds: None, Interstitial or Video.
 */
using UnityEngine;

public enum FullScreenAdType
{
    None,
    Interstitial,
    Video
}
