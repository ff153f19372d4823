using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace ThreeSixty
{
	/// <summary>
	/// Turns the circle while the screen is held (left half anticlockwise, right half clockwise),
	/// colours it with the theme, and ends the run when the ball bursts on a spike.
	/// </summary>
	public class ThreeSixtyManager : MonoBehaviour
	{
		public static ThreeSixtyManager Instance;

		/// <summary>
		/// Degrees per second.
		/// </summary>
		public float rotateSpeed = 240f;
		/// <summary>
		/// Leaves time for the burst and the spike sweep before the scene reloads.
		/// </summary>
		public float sceneLoadDelay = 1.5f;
		public SpriteRenderer circleRenderer;

		void Awake()
		{
			Instance = this;
		}

		void OnEnable()
		{
			ThreeSixtyTheme.OnThemeChange += ChangeColor;
		}

		void OnDisable()
		{
			ThreeSixtyTheme.OnThemeChange -= ChangeColor;
		}

		void Update()
		{
			if (!GlobalData.isInGamePlay || GlobalData.isInGameOver || GlobalData.isInPause)
				return;

			if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
			{
				float direction = Input.mousePosition.x < Screen.width / 2f ? 1f : -1f;
				ThreeSixtyReferences.instance.circle.transform.Rotate(0f, 0f, direction * rotateSpeed * Time.deltaTime);
			}
		}

		void ChangeColor()
		{
			circleRenderer.DOColor(ThreeSixtyTheme.instance.themes[ThreeSixtyTheme.currentTheme].circleColor, .5f).SetEase(Ease.Linear);
		}

		/// <summary>
		/// The spike calls this when the ball bursts and again a second later; every ending clears
		/// isInGamePlay, so only the first call counts.
		/// </summary>
		public void GameOver()
		{
			if (!GlobalData.isInGamePlay)
				return;

			ThreeSixtySpikeManager.Instance.LevelOverAnimation();

			if (GlobalData.isInTutorial)
			{
				GameManager.TutorialEnd(Scenes.Degree360, sceneLoadDelay);
			}
			else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
			{
				LevelManager.LevelOver(false, sceneLoadDelay);
			}
			else
			{
				GameManager.GameOver(Scenes.Degree360, sceneLoadDelay);
			}
		}
	}
}
