using UnityEngine;

namespace SwingDwing
{
    /// <summary>
    /// One store character; its first three skin colours tint the pieces of the death effect.
    /// </summary>
    public class SwingDwingCharacter : MonoBehaviour {
        public Color[] skinColors;
    }
}
