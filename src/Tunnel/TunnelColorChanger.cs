/*
 * Cycles an image's colour through TunnelColorBank's colours in order, blending each into the next
 * and wrapping from the last to the first. The coroutine starts on enable and loops with no end of
 * its own, so it runs for as long as the object is active.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Tunnel
{
    public class TunnelColorChanger : MonoBehaviour
    {
         public Image image;
    
        private void Reset()
        {
            // Reset is the editor callback; it fills image from the first child.
            image = transform.GetChild(0).GetComponent<Image>();
        }
    
        private void OnEnable()
        {
            StartCoroutine(_ChangeColor(image));
        }
    
        IEnumerator _ChangeColor(Image _image)
        {
            // i always stays between 0 and length - 1, so the condition i >= 0 never fails.
            for (int i = 0, length = TunnelColorBank.Instance.colors.Length; i >= 0;)
            {
                Color fromColor = TunnelColorBank.Instance.colors[i];
                int toIndex = 0;
                // With a single colour, toIndex is 0 as well, so the image blends to the colour it
                // already has.
                if (i+1 == length)
                {
                    toIndex = 0;
                }
                else
                {
                    toIndex = i + 1;
                }
                Color toColor = TunnelColorBank.Instance.colors[toIndex];
                
                // The step is rolled again each frame. At 60 fps, t grows by about 0.17 to 0.33
                // per frame, so one blend lasts about 3 to 6 frames.
                for (float t = 0; t <= 1; t += Time.deltaTime / Random.Range(0.05f, 0.1f))
                {
                    _image.color = Color.Lerp(fromColor, toColor, t);
                    yield return null;
                }
                
                i++;
                if (i >= length)
                {
                    i = 0;
                }
            }
        }
    }
}
