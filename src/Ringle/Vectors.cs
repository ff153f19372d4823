using UnityEngine;

namespace Ringle
{
    /// <summary>
    /// Shared readonly vectors, so the player does not build a new one each time.
    /// </summary>
    public static class Vectors
    {
        public static readonly Vector3 v3_zero = new Vector3(0f, 0f, 0f);
    }
}
