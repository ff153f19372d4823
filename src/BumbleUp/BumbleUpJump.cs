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
            var progress = 0f;
            while (progress < 1)
            {
                // progress goes from 0 to 1. Example: 0.5 s duration at 60 fps adds about
                // 0.033 each frame.
                progress += Time.deltaTime / jumpDuration;
                var height = Vector3.up * Mathf.Sin(Mathf.PI * progress);
                // On the last frame progress can pass 1, which makes the sine negative; it is clamped so
                // the arc never dips below the line.
                height.y = height.y < 0 ? 0 : height.y;
                t.localPosition =
                    Vector3.Lerp(startPosition, endPosition, progress) + height * jumpHeight;
                yield return null;
            }
        }
    }
}
