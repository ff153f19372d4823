/*
 * Places the object once, at Start, on a chosen edge of the main camera's view. It converts the
 * screen point at the middle of that edge to world space.
 */
using UnityEngine;

namespace Dotzy
{
    public class AllignScreenEdge : MonoBehaviour
    {
        public enum ScreenEdge
        {
            Left,
            Right,
            Bottom,
            Top
        }

        public ScreenEdge se;

        private void Start()
        {
            if (se == ScreenEdge.Left)
            {
                Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height * 0.5f, 0f));
                // Left and Right keep the object's own height, so only x and z follow the
                // converted point.
                position.y = base.transform.position.y;
                base.transform.position = position;
            }
            else if (se == ScreenEdge.Right)
            {
                Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height * 0.5f, 0f));
                position.y = base.transform.position.y;
                base.transform.position = position;
            }
            else if (se == ScreenEdge.Bottom)
            {
                // Bottom and Top take the whole converted point, so x, y and z are all replaced.
                base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0f, 0f));
            }
            else if (se == ScreenEdge.Top)
            {
                base.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height, 0f));
            }
        }
    }
}
