/*
 * Stores a single Tags value, set in the inspector, on its object.
 */
using UnityEngine;

namespace Nail_It {
    public class NailItTagManager : MonoBehaviour {

        public Tags tagType;
    }
}
