/*
 * Arranges the spike cells into neighbor order at start. On each wall hit it hides every spike and
 * raises a new pattern of consecutive groups split by random gaps. As the score rises, groups get
 * more spikes, surprise spikes join the first group and a temporary shield can take a middle cell;
 * below EASE_LIMIT there is one group fewer. Index math assumes spikeCell and spikeCellSprite
 * share length and neighbor order.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace ThreeSixty {

	public class ThreeSixtySpikeManager : MonoBehaviour {

		public static ThreeSixtySpikeManager Instance;

		public float spikeShowSizeY = 1.3f;
		public float showDuration = 0.5f;
		public GameObject[] spikeCell;
		public GameObject[] spikeCellSprite;
		public int spikePerRegion;

		public int minShowShieldScore;

		private int currentSurpriseLevel;

		/// <summary>
		/// Cell index held by the shield; spikeCell.Length + 5 lies past every index and means no
		/// shield.
		/// </summary>
		private int usedSpikeNumber;
		private bool isShieldShowing;
		public GameObject shield;

		public int scoreAtLastStep;
		public int SCORE_PER_STEP;

		private WaitForSeconds WaitForShowDuration;


		public void LevelOverAnimation() //Display a Sequence
		{
			StartCoroutine(DoLevelOverAnimation());
		}
		/// <summary>
		/// Raises all spikes together, waits PV.W_P5, then lowers them one by one with a PV.W_P02
		/// pause between, sweeping round the circle.
		/// </summary>
		IEnumerator DoLevelOverAnimation() 
		{
			
			var cellCount = spikeCell.Length;
			for (int i = 0; i < cellCount ; i++) {
				StartCoroutine (ShowSpike (spikeCellSprite [i])); 
			}
			yield return PV.W_P5;

			for (int i = 0; i < cellCount ; i++) {
				StartCoroutine (HideSpike (spikeCellSprite [i])); yield return PV.W_P02;
			}


		
		}

		void Awake() {
			Instance = this;
			WaitForShowDuration = new WaitForSeconds (showDuration);
			minShowShieldScore = Random.Range (20, 25);
		}

		void Start ()
		{
			// Sorting must come first, because NextIndex treats adjacent indexes as neighboring
			// cells.
			SortSpikes ();
			SetupSpikeRules();

			usedSpikeNumber = spikeCell.Length + 5;
		}


		public void HitWithWall()
		{ 
			StartCoroutine(DoShowHide ());
		}

		IEnumerator DoShowHide()  
		{
			HideAllSpikes ();

			CalculateCurrentSpikePerRegion ();

			int regionCount = ThreeSixtyReferences.instance.NUMBER_OF_REGION;


			if(IsEaseTime()) {
				regionCount--;
			}

			// Example: 3 regions of 4 spikes with no surprise and 36 cells gives 12 spikes and 24
			// gap cells to share out.
			int totalSpikeToShow = spikePerRegion * regionCount;

			int surpriseSpikeLength = 0;

			if(IsSurpriseTime()) {
				surpriseSpikeLength = ThreeSixtyReferences.instance.SURPRISE_SPIKE_LENGTH;
			}

			totalSpikeToShow += surpriseSpikeLength;

			int totalGapLeft = spikeCell.Length - totalSpikeToShow;

			int start = Random.Range (0, spikeCell.Length);

			for(int i = 0; i < regionCount; i++) {
				int cellIndex = start;

				int regionSpikeCount = spikePerRegion;

				if(i == 0) regionSpikeCount += surpriseSpikeLength;

				for(int j = 0; j < regionSpikeCount; j++) {
					var middlePoint = regionSpikeCount / 2;

					// The shield replaces the middle spike (j == 2 for a group of 4). The
					// threshold then rises a further 20 to 24 and the cell is recorded, so later
					// patterns leave that cell empty while the shield stays.
					if(ScoreManager.Score > minShowShieldScore && j == middlePoint && !isShieldShowing && !ThreeSixtyBall.instance.isInShieldMode) { 
						minShowShieldScore += Random.Range (20, 25);
						usedSpikeNumber = cellIndex;
						isShieldShowing = true;
						GetShieldSpace(spikeCell[cellIndex], spikeCell[cellIndex]);
					} else {
						if(usedSpikeNumber != cellIndex) {
							StartCoroutine(ShowSpike(spikeCellSprite[cellIndex]));
						}
					}


					cellIndex = NextIndex (cellIndex);
				}

				// cellIndex already points one past the group's last spike, so a gap of g leaves g
				// empty cells before the next group.
				int gap = CalculateGap (totalGapLeft, regionCount - (i + 1));
				start = MoveIndex (cellIndex, gap);
				totalGapLeft -= gap;
			}

			yield return null;
		}

		public void GetShieldSpace(GameObject cell, GameObject secondCell)
		{
			StartCoroutine (ShowShield (cell, secondCell));
		}

		IEnumerator ShowShield(GameObject spike, GameObject secondCell) {
			shield = Instantiate(ThreeSixtyReferences.instance.shield);
			shield.transform.parent = ThreeSixtyReferences.instance.circle.transform;
			shield.transform.rotation = spike.transform.rotation;
			shield.transform.position = spike.transform.position;
			yield return PV.W_5;
			OnDestroyShield();
		}

		public void OnDestroyShield()
		{
			// Runs both when the ball takes the shield and after ShowShield's wait; Unity reports
			// a destroyed object as null, so the second call does nothing.
			if(shield != null) {
				usedSpikeNumber = (spikeCell.Length + 5);
				isShieldShowing = false;
				Destroy(shield);
			}
		}

		public bool IsEaseTime() {
			if(ScoreManager.Score < ThreeSixtyReferences.instance.EASE_LIMIT) {
				return true;
			}
			return false;
		}

		public bool IsSurpriseTime() {
			if(currentSurpriseLevel >= 4) {
				currentSurpriseLevel = 4;

			} else {
				// Climbs at most one level per call, once the score passes column 1 of the current
				// row; rows 0 to 4 must exist.
				int scorePoint = ThreeSixtyReferences.instance.SURPRISE_STEP[currentSurpriseLevel, 1];
				if(ScoreManager.Score > scorePoint) {
					currentSurpriseLevel = currentSurpriseLevel + 1;
				}
			}

			int randomInt = Random.Range(0, 1000);
			// Column 0 is a modulus: with 10, 100 of the 1000 draws divide evenly, a 10% chance.
			int modDivide = ThreeSixtyReferences.instance.SURPRISE_STEP[currentSurpriseLevel, 0];
			return randomInt % modDivide == 0;
		}

		int CalculateGap(int totalGapLeft, int regionLeft) {

			if(regionLeft <= 0) {
				return 0;
			}

			// Reserves the minimum gap for each group still to come, then draws from the minimum
			// up to, not including, what remains; e.g. 24 left, 2 groups left and minimum 3 give a
			// gap of 3 to 17.
			int minGapNeedFromCurrentPointToLeft = regionLeft * ThreeSixtyReferences.instance.MIN_GAP_BETWEEN_SPIKE_SET;

			int maxGapCanOffset = totalGapLeft - minGapNeedFromCurrentPointToLeft;

			int gap = Random.Range(ThreeSixtyReferences.instance.MIN_GAP_BETWEEN_SPIKE_SET, maxGapCanOffset);

			if(gap <= 0) {
				return 0;
			}
			return gap;
		}

		int MoveIndex(int index, int offset) {
			index += offset;
			if(index < spikeCell.Length) {
				return index;
			}
			// Wraps past the end: with 36 cells, 35 + 3 gives 2. Offsets are expected to be
			// non-negative.
			return index % spikeCell.Length;
		}

		int NextIndex(int index) {
			return MoveIndex (index, 1);
		}


		void CalculateCurrentSpikePerRegion() {
			if(spikePerRegion >= ThreeSixtyReferences.instance.MAX_SPIKE_PER_REGION) {
				return;
			}

			var currentScore = ScoreManager.Score;

			// At most one step per call, and the base moves to the current score; with
			// SCORE_PER_STEP 25 the count rises at 25, then 25 points past that hit's score.
			if (currentScore >= SCORE_PER_STEP + scoreAtLastStep) { 
				spikePerRegion++;
				scoreAtLastStep = currentScore;
			}
		}

		IEnumerator ShowSpike(GameObject spike) 
		{
			spike.transform.DOScale (new Vector3(1, spikeShowSizeY, 1), showDuration);
			yield return WaitForShowDuration;
		}

		public void HideAllSpikes() 
		{
			var cellCount = spikeCell.Length;
			for (int i = 0; i < cellCount ; i++) {
				StartCoroutine (HideSpike (spikeCellSprite [i]));
			}
		}

		IEnumerator HideSpike(GameObject spike) 
		{
			spike.transform.DOScale (new Vector3(1, 0, 1), showDuration);
			yield return WaitForShowDuration;
		}

		void SortSpikes ()
		{
			GameObject [] arrangedSpike = new GameObject[spikeCell.Length];

			arrangedSpike[0] = spikeCell[0];

			for (int i = 1 ; i < spikeCell.Length ; i++) {
				// Greedy chain from cell 0: each next slot gets the nearest cell not yet placed.
				GameObject nearest = GetNearestSpike(arrangedSpike[i-1], arrangedSpike);
				arrangedSpike[i] = nearest;
			}
			// Each sprite moves with its cell, so one index names both.
			GameObject [] arrangedSprite = new GameObject[spikeCell.Length];
			for (int i = 0 ; i < spikeCell.Length ; i++) {
				arrangedSprite[i] = spikeCellSprite[System.Array.IndexOf(spikeCell, arrangedSpike[i])];
			}
			spikeCellSprite = arrangedSprite;
			// The sprite lookup above searches the old spikeCell order, so spikeCell is replaced
			// only afterward.
			spikeCell = arrangedSpike;
		}

		void SetupSpikeRules() 
		{
			scoreAtLastStep = 0;
			spikePerRegion = ThreeSixtyReferences.instance.MIN_SPIKE_PER_REGION;
			// Integer division: MAX_SPIKE_SCORE 100 with a span of 6 - 2 gives a step of 25
			// points.
			SCORE_PER_STEP = ThreeSixtyReferences.instance.MAX_SPIKE_SCORE / (ThreeSixtyReferences.instance.MAX_SPIKE_PER_REGION - ThreeSixtyReferences.instance.MIN_SPIKE_PER_REGION);
		}

		GameObject GetNearestSpike(GameObject baseSpike, GameObject[] excludeList)
		{
			float minDistance = 10000;
			GameObject nearestObject = null;

			for (int i = 0; i < spikeCell.Length; i++) {
				GameObject currentSpike = spikeCell[i];
		
				if(currentSpike == baseSpike || System.Array.Exists(excludeList, x => x == currentSpike)) {
					continue;
				}
				
				float distanceBetweenTwoSpike = Vector3.Distance(baseSpike.transform.position, currentSpike.transform.position);
				if (distanceBetweenTwoSpike < minDistance) {
					minDistance = distanceBetweenTwoSpike;
					nearestObject = currentSpike;
				}
			}
			return nearestObject;
		}
	}
}
