/*
 * Pool entry for a bonus-score UI element; isActive tracks pool use apart from the GameObject's
 * own active state, and Reset fills the references in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dropple
{
    public class DroppleBonusScorePoolObject : MonoBehaviour
    {
        public RectTransform rect;
        public Image image;
        public bool isActive = false;

        private void Reset()
        {
            rect = GetComponent<RectTransform>();
            image = GetComponentInChildren<Image>();
        }

        public bool IsActive()
        {
            return isActive;
        }

        public void SetActive(bool value)
        {
            isActive = value;
        }
    }
}
