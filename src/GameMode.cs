/*
 * Identifies each mini-game; NONE is -1, so DOTZY takes value zero and the later names count up
 * from there.
 */
using UnityEngine;

public enum GameMode
{
    NONE = -1,
    DOTZY,
    DROPPLE,
    DEGREE360,
    NAIL_IT,
    STAIRWAY,
    QUBELY,
    RINGLE,
    MAD_HEAD,
    TUNNEL,
    DUCKLING,
    BUMBLE_UP,
    TICKY_TAP,
    SWING_DWING
}
