using System.Collections;
using UnityEngine;

namespace BumbleUp
{
    public static class BumbleUpJump
    {
        /// <summary>
        /// Moves t in local space along a sine arc from start to end, peaking jumpHeight above the
        /// line halfway through.
        /// </summary>
        public static IEnumerator JumpTo(Transform t, Vector3 startPosition, Vector3 endPosition, float jumpDuration, float jumpHeight)
        {
            var dt = 0f;
            while (dt < 1)
            {
                // dt is the progress from 0 to 1. Example: 0.5 s duration at 60 fps adds about
                // 0.033 each frame.
                dt += Time.deltaTime / jumpDuration;
                var height = Vector3.up * Mathf.Sin(Mathf.PI * dt);
                // On the last frame dt can pass 1, which makes the sine negative; it is clamped so
                // the arc never dips below the line.
                height.y = height.y < 0 ? 0 : height.y;
                t.localPosition =
                    Vector3.Lerp(startPosition, endPosition, dt) + height * jumpHeight;
                yield return null;
            }
        }
    }
}
