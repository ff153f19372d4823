/*
 * Holds an array of colours set in the Inspector for other code to read.
 */
using UnityEngine;

namespace SwingDwing
{
    public class BGColorInfo : MonoBehaviour
    {
        public Color[] colors;
    }
}
