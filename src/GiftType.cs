/*
 * Gift kinds; the values skip 2: FreeRuby is 1 and FreeSpinToken is 3.
 */
using UnityEngine;

public enum GiftType
{
    None,
    FreeRuby,
    FreeSpinToken = 3,
    FreeLevelUnlockToken = 4,
    FreeCharUnlockToken = 5,
    LikeForRuby = 6,
    RateForRuby = 7
}
