/*
 * Exposes a Tags value, set in the Inspector, on its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Madhead
{
    public class MadHeadTagManager : MonoBehaviour {
        public Tags tagType;
    }
}
