/*
 * Marks a collider with a Tags value that other scripts read to tell hits apart.
 */
using UnityEngine;

namespace SwingDwing
{
    public class SwingDwingTagManager : MonoBehaviour {

        public Tags tagType;
    }
}
