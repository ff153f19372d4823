/*
 * Seven haptic kinds: selection, success, warning, failure and three impact strengths.
 */
using UnityEngine;

public enum HapticTypes
{
    Selection,
    Success,
    Warning,
    Failure,
    LightImpact,
    MediumImpact,
    HeavyImpact
}
