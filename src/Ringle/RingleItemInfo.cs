/*
 * Holds three inspector-assigned character GameObject references for one item.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleItemInfo : MonoBehaviour
    {
        public GameObject firstCharacter;
        public GameObject secondCharacter;
        public GameObject thirdCharacter;
    }
}
