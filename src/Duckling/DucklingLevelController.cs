using System;
using UnityEngine;

namespace Duckling
{
	/// <summary>
	/// Level tables per level type; at level start it sets the countdown of barriers still to pass
	/// and shows it in place of the score.
	/// </summary>
	public class DucklingLevelController : MonoBehaviour {

		public static DucklingLevelController instance;

		public DucklingLevelProperties[] easyLevels;
		public DucklingLevelProperties[] mediumLevels;
		public DucklingLevelProperties[] hardLevels;

		/// <summary>
		/// The current level type's table; level numbers restart at 1 in each type.
		/// </summary>
		public DucklingLevelProperties[] currentProperties
		{
			get
			{
				switch (LevelManager.CurrentLevelType)
				{
					case LevelType.Medium: return mediumLevels;
					case LevelType.Hard: return hardLevels;
					default: return easyLevels;
				}
			}
		}

		void Awake()
		{
			instance = this;
		}

		void OnEnable()
		{
			GameEvents.OnLevelStart += LevelStart;
		}

		void OnDisable()
		{
			GameEvents.OnLevelStart -= LevelStart;
		}

		void LevelStart(LevelInfo levelInfo)
		{
			DucklingPlayerMovement.levelScore = currentProperties[levelInfo.levelNumber - 1].score;
			GameScoreInfo info = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>();
			info.isToDisableScoreAutoUpdate = true;
			info.score.text = DucklingPlayerMovement.levelScore.ToString();
		}
	}

	/// <summary>
	/// One level: barriers to pass, and whether they come reversed, sway or blink.
	/// </summary>
	[Serializable]
	public class DucklingLevelProperties
	{
		public int score;
		public bool isReverse;
		public bool isMovingBar;
		public bool isVanish;
	}
}
