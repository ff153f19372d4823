using DG.Tweening;
using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the code to display number of rubies collected.
    /// </summary>
    public class BumbleUpRubyText : MonoBehaviour
    {
        /// <summary>
        /// The text
        /// </summary>
        public SpriteRenderer text;

        /// <summary>
        /// The ruby
        /// </summary>
        public GameObject ruby;

        /// <summary>
        /// This method is called when gamuobject is enabled . 
        /// Ruby text is display for a few seconds 
        /// </summary>
        void OnEnable()
        {
            // Alpha is reset because the previous fade left it at 0.
            text.color = Color.white;
            ruby.transform.localPosition = PV.V_0_0_0;
            // Held for 0.2 s, then faded over 0.2 s, then the object deactivates itself. Each
            // enable shows it once, for about 0.4 s.
            text.DOFade(0, 0.2f).SetDelay(0.2f).OnComplete(() => { gameObject.SetActive(false); });
        }

        /// <summary>
        /// This method is called in every frame , It helps to smoothly move the ruby text upwards
        /// </summary>

        void Update()
        {
            // Rises from the origin set in OnEnable at a rate that does not depend on frame rate.
            ruby.transform.Translate(PV.UP * Time.deltaTime * 3, Space.Self);
        }
    }
}
