using UnityEngine;

namespace ThreeSixty
{
	/// <summary>
	/// The ruby the manager shows; the ball collects it once, then the manager hides it.
	/// </summary>
	public class ThreeSixtyRuby : MonoBehaviour
	{
		public SpriteRenderer spriteRenderer;
		public BoxCollider2D boxCollider2D;

		void OnTriggerEnter2D(Collider2D coll)
		{
			if (coll.gameObject.layer == ThreeSixtyLayers.BALL)
			{
				// RecycleRuby turns the collider back on for the next show.
				boxCollider2D.enabled = false;
				CurrencyManager.UpdateCurrency(1);
				ThreeSixtyRubyManager.Instance.StartCoroutine(ThreeSixtyRubyManager.Instance.HideRuby());
			}
		}
	}
}
