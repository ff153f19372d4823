using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The mode list: GameModeView over a scroll list with one row per game mode (named by the
	/// GameMode value, e.g. DOTZY; GameModeSelect saves the mode and loads its scene), each with its
	/// selected overlay, and a back button to the Menu.
	/// </summary>
	public static class GameModeScene
	{
		const float RowHeight = 300f;

		[SceneBuilder(Scenes.GameMode)]
		public static void Build()
		{
			GameModeView view = Make.Object<GameModeView>("GameModeView");
			view.scrollTime = 1.5f;
			Canvas canvas = Make.Canvas("GameModeCanvas", view.transform);

			Make.BackButton("BackButton", canvas.transform, BACK_BUTTON_TYPE.Back);

			view.myScrollRect = Make.Rect("ScrollView", canvas.transform, typeof(ScrollRect)).GetComponent<ScrollRect>();
			view.myScrollRect.GetComponent<RectTransform>().sizeDelta = new Vector2(1080f, 1600f);
			RectTransform content = Make.Rect("Content", view.myScrollRect.transform, typeof(VerticalLayoutGroup));
			content.GetComponent<VerticalLayoutGroup>().spacing = 20f;
			view.myScrollRect.content = content;

			foreach (GameMode mode in Enum.GetValues(typeof(GameMode)))
			{
				if (mode != GameMode.NONE)
				{
					Row(view, content, mode);
				}
			}
			content.sizeDelta = new Vector2(1080f, content.childCount * (RowHeight + 20f));
		}

		/// <summary>
		/// One mode row: a button with GameModeSelect, its name and best-score texts and the hidden
		/// selected overlay.
		/// </summary>
		static void Row(GameModeView view, RectTransform content, GameMode mode)
		{
			Button button = Make.Button(mode.ToString(), content);
			RectTransform rect = button.GetComponent<RectTransform>();
			rect.sizeDelta = new Vector2(1000f, RowHeight);
			GameModeSelect select = button.gameObject.AddComponent<GameModeSelect>();
			select.gameMode = mode;
			select.button = button;
			select.gameNameText = Make.Text("GameName", button.transform);
			select.bestScoreText = Make.Text("BestScore", button.transform);
			GameObject selected = Make.Image("Selected", button.transform).gameObject;
			selected.SetActive(false);

			string suffix = Suffix(mode);
			typeof(GameModeView).GetField("rectTransform" + suffix).SetValue(view, rect);
			typeof(GameModeView).GetField("selected" + suffix).SetValue(view, selected);
		}

		/// <summary>
		/// The GameModeView field suffix of a mode: DEGREE360 is Degree360, NAIL_IT is NaitIt (as
		/// spelled there), MAD_HEAD is MadHead.
		/// </summary>
		static string Suffix(GameMode mode)
		{
			switch (mode)
			{
				case GameMode.NAIL_IT: return "NaitIt";
				case GameMode.DEGREE360: return "Degree360";
				default:
					string[] parts = mode.ToString().ToLower().Split('_');
					return string.Concat(Array.ConvertAll(parts, p => char.ToUpper(p[0]) + p.Substring(1)));
			}
		}
	}
}
