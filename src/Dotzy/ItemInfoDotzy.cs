using UnityEngine;
using UnityEngine.UI;

namespace Dotzy
{
    /// <summary>
    /// On the Dotzy shop item; its ball image's sprite is the skin both balls wear.
    /// </summary>
    public class ItemInfoDotzy : MonoBehaviour
    {
        public Image ballImage;
    }
}
