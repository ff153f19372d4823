using TickyTap;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The TickyTap scene: the manager, the clock hand with its slice line, the tap target (popping
	/// in on enable) and the game's buttons (TickyTapPlay, TickyTapRetry, TickyTapRevival,
	/// TickyTapTutorial, TickyTapOkay, ExitTutorial).
	/// </summary>
	public static class TickyTapScene
	{
		[SceneBuilder(Scenes.TickyTap)]
		public static void Build()
		{
			// The scene belongs to the TickyTap mode (loading it directly picks that mode).
			GameSceneCommon.Build(GameMode.TICKY_TAP);
			GameSceneCommon.Camera.orthographicSize = 8f;

			GameObject game = Make.Object("TickyTap", null, typeof(TickyTapManager), typeof(TickyTapButtons));
			Transform root = game.transform;

			TickyTapClockhand hand = Make.Object<TickyTapClockhand>("Clockhand", root);
			hand.sliceLine = Make.Object<TickyTapThreeSlice>("SliceLine", hand.transform);
			hand.circleCollider2d = hand.gameObject.AddComponent<CircleCollider2D>();

			GameObject target = Make.Object("TapTarget", root, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TickyTapZoomInOut));
			target.transform.localPosition = new Vector3(0f, 3f, 0f);

			TickyTapButtons buttons = game.GetComponent<TickyTapButtons>();
			Transform canvas = Make.Canvas("TickyTapCanvas").transform;
			Make.Button("TickyTapPlay", canvas, buttons.Play);
			Make.Button("TickyTapRetry", canvas, buttons.Retry);
			Make.Button("TickyTapRevival", canvas, buttons.DoRevival);
			Make.Button("TickyTapTutorial", canvas, buttons.Tutorial);
			Make.Button("TickyTapOkay", canvas, buttons.okay);
			Make.Button("ExitTutorial", canvas, buttons.ExitTutorial);
		}
	}
}
