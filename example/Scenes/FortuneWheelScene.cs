/*
 * Builds the fortune wheel scene in code. It creates the global FortuneWheelScene component with
 * its canvas, buttons, messages and currency counters, a physics wheel whose eight rim parts each
 * carry one prize, a fixed hook above the top part, a DailyFreeSpin object and the result panel.
 * Build calls Wheel before making the spin buttons, because both buttons are wired to methods on
 * the wheel it returns.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The fortune wheel: a wheel body (Rigidbody2D, layer 31 parts round its rim) under a hook
	/// trigger (layer 30), the spin and back buttons, the ruby and spin-token counters, the
	/// messages, the daily free spin and the result panel.
	/// </summary>
	public static class FortuneWheelScene
	{
		/// <summary>
		/// The prize of each part, clockwise from the top.
		/// </summary>
		static readonly (VirtualCurrencyType type, int amount)[] prizes =
		{
			(VirtualCurrencyType.Ruby, 25),
			(VirtualCurrencyType.SpinToken, 1),
			(VirtualCurrencyType.Ruby, 50),
			(VirtualCurrencyType.LevelUnlockToken, 1),
			(VirtualCurrencyType.Ruby, 10),
			(VirtualCurrencyType.CharacterUnlockToken, 1),
			(VirtualCurrencyType.Ruby, 100),
			(VirtualCurrencyType.Ruby, 5),
		};

		/// <summary>
		/// Distance from the wheel centre to each part in the wheel's local units; each part's
		/// width and the hook's height are both derived from it.
		/// </summary>
		const float Radius = 2f;

		[SceneBuilder(Scenes.FortuneWheel)]
		public static void Build()
		{
			// The scene's own component is the global-namespace FortuneWheelScene, which this
			// static class shares a name with, hence the global:: qualifier.
			global::FortuneWheelScene scene = Make.Object<global::FortuneWheelScene>("FortuneWheelScene");
			Canvas canvas = Make.Canvas("FortuneWheelCanvas", scene.transform);

			scene.backToHomeButton = Make.BackButton("BackToHomeButton", canvas.transform, BACK_BUTTON_TYPE.Home);

			scene.insufficientRubyMessage = Make.Rect("InsufficientRubyMessage", canvas.transform);
			scene.insufficientRubyMessage.localPosition = new Vector3(1400f, 600f, 0f);
			scene.insufficientRubyText = Make.Text("InsufficientRubyText", scene.insufficientRubyMessage, Messages.you_dont_have_enough_rubies);
			scene.countDownMessage = Make.Rect("CountDownMessage", canvas.transform);
			scene.countDownText = Make.Text("CountDownText", scene.countDownMessage);

			FortuneWheel wheel = Wheel();
			scene.freeSpinButton = Make.Button("FreeSpinButton", canvas.transform, wheel.FreeSpin);
			scene.tokenSpinButton = Make.Button("TokenSpinButton", canvas.transform, wheel.RubySpin);

			// The ruby counter goes on the right and spin tokens on the left, mirrored at x ±325.
			MenuScene.Currency("RubyInfo", canvas.transform, VirtualCurrencyType.Ruby, new Vector3(325f, 800f, 0f));
			MenuScene.Currency("SpinTokenInfo", canvas.transform, VirtualCurrencyType.SpinToken, new Vector3(-325f, 800f, 0f));

			Make.Object("DailyFreeSpin", null, typeof(DailyFreeSpin));
			Result(canvas.transform);
		}

		static FortuneWheel Wheel()
		{
			FortuneWheel wheel = Make.Object<FortuneWheel>("FortuneWheel");
			wheel.selectedColor = Color.white;

			GameObject body = Make.Object("Wheel", wheel.transform, typeof(Rigidbody2D));
			wheel.rb = body.GetComponent<Rigidbody2D>();
			// Zero gravity keeps the wheel body in place, and angular drag 1 lets a spin slow to a
			// stop.
			wheel.rb.gravityScale = 0f;
			wheel.rb.angularDrag = 1f;
			body.layer = global::FortuneWheelScene.WHEEL;

			for (int i = 0; i < prizes.Length; i++)
			{
				// Negative angles turn clockwise. With eight prizes each step is 45 degrees, so
				// part 2 sits at -90 degrees, on the wheel's right.
				float angle = -360f / prizes.Length * i;
				GameObject part = Make.Object("WheelPart" + i, body.transform, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(WheelPart));
				part.layer = global::FortuneWheelScene.WHEEL;
				// Rotating (0, Radius) places the part on the rim: for part 2, (0, 2) turned by
				// -90 degrees lands at (2, 0). The same rotation on the next line lays the strip
				// tangent to the rim.
				part.transform.localPosition = Quaternion.Euler(0f, 0f, angle) * new Vector3(0f, Radius, 0f);
				part.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
				// A thin strip as wide as its 45 degree slice at the rim: the hook is over a part at every stop.
				part.GetComponent<BoxCollider2D>().size = new Vector2(2f * Radius * Mathf.Sin(Mathf.PI / prizes.Length), 0.1f);
				part.GetComponent<BoxCollider2D>().isTrigger = true;
				WheelPart wheelPart = part.GetComponent<WheelPart>();
				wheelPart.virtualCurrencyType = prizes[i].type;
				wheelPart.prizeAmount = prizes[i].amount;
				// Parts alternate purple and gold. The colour is kept on WheelPart as well as set
				// on the renderer.
				wheelPart.color = i % 2 == 0 ? new Color(0.56f, 0.28f, 1f) : new Color(1f, 0.75f, 0.2f);
				wheelPart.sprite = part.GetComponent<SpriteRenderer>();
				wheelPart.sprite.color = wheelPart.color;
			}

			// The hook sits just above the top part.
			wheel.hook = Make.Object("Hook", wheel.transform, typeof(BoxCollider2D), typeof(WheelHook));
			wheel.hook.layer = global::FortuneWheelScene.HOOK;
			// At Radius + 0.2, the 0.4-tall hook box spans y 2.0 to 2.4 and reaches the top strip,
			// which spans 1.95 to 2.05. It is a child of the wheel root, not the body, so it stays
			// still while the parts turn under it.
			wheel.hook.transform.localPosition = new Vector3(0f, Radius + 0.2f, 0f);
			wheel.hook.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.4f);
			wheel.hook.GetComponent<BoxCollider2D>().isTrigger = true;
			return wheel;
		}

		static void Result(Transform canvas)
		{
			FortuneWheelResult result = Make.Rect("FortuneWheelResult", canvas, typeof(FortuneWheelResult)).GetComponent<FortuneWheelResult>();
			result.resultPanel = Make.Rect("ResultPanel", result.transform).gameObject;
			Make.Text("ResultTitle", result.resultPanel.transform, Messages.congratulation);
			result.prizeAmountText = Make.Text("PrizeAmount", result.resultPanel.transform);
			Make.Button("ResultOkButton", result.resultPanel.transform, result.CloseResultPanel);
		}
	}
}
