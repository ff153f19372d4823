using UnityEngine;

namespace ThreeSixty
{
	/// <summary>
	/// The scene objects and the spike rules the other scripts share.
	/// </summary>
	public class ThreeSixtyReferences : MonoBehaviour
	{
		public static ThreeSixtyReferences instance;

		public GameObject ball;
		public GameObject circle;
		public GameObject shield;
		public GameObject explossionParticle;
		public GameObject shieldExplore;

		public int NUMBER_OF_REGION = 3;
		public int MIN_SPIKE_PER_REGION = 2;
		public int MAX_SPIKE_PER_REGION = 5;
		/// <summary>
		/// The score by which a region reaches MAX_SPIKE_PER_REGION.
		/// </summary>
		public int MAX_SPIKE_SCORE = 60;
		public int MIN_GAP_BETWEEN_SPIKE_SET = 2;
		/// <summary>
		/// Below this score one region fewer is laid out.
		/// </summary>
		public int EASE_LIMIT = 5;
		public int SURPRISE_SPIKE_LENGTH = 2;
		/// <summary>
		/// One row per surprise level: the modulus of the chance, and the score to pass to go up a level.
		/// </summary>
		public int[,] SURPRISE_STEP = { { 10, 10 }, { 8, 25 }, { 6, 45 }, { 5, 70 }, { 4, 100 } };

		void Awake()
		{
			instance = this;
		}
	}
}
