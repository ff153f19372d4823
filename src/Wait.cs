using UnityEngine;

/// <summary>
/// Shared coroutine waits, made once and yielded again by every caller.
/// </summary>
public static class Wait
{
    public static readonly WaitForSeconds WAIT_FOR_TWO_SECOND = new WaitForSeconds(2f);
}
