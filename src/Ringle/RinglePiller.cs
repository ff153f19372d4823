/*
 * Manages one pillar's ring of slices. Awake links the slices into a circular list. RecycleSlice
 * moves a slice one step above the current top. FindTheSliceToHighLight picks the slice nearest
 * the ball's height and highlights slices reached by walking previousSlice links from it.
 */
using UnityEngine;
using DG.Tweening;

namespace Ringle
{
	public class RinglePiller : MonoBehaviour
	{
		public Vector3[] wayPoints = new Vector3[3];
		public int totalSlice;
		public float lastSliceY;
		public float sliceToSliceDistance;
		public float testVariable;
		public RingleSlice[] sliceScripts;
		public GameObject lastSlice;
		// Use this for initialization
		void Awake ()
		{
			// Links each slice to its neighbours with wraparound: with 4 slices, slice 0's
			// previous is 3 and slice 3's next is 0.
			for (int i = 0, count = sliceScripts.Length; i < count; i++) {
				int next = (i + 1) % count;
				int previous = i - 1;
				if (previous < 0)
					previous = count - 1;
				sliceScripts [i].nextSlice = sliceScripts [next];
				sliceScripts [i].previousSlice = sliceScripts [previous];
			}
		}

		public void RecycleSlice (GameObject slice, Transform sliceTransform)
		{
			slice.SetActive (false);
			Vector3 finalPos;
			finalPos.x = sliceTransform.localPosition.x;
			finalPos.y = lastSliceY + sliceToSliceDistance;
			finalPos.z = sliceTransform.localPosition.z;

			// The slice starts 4 units lower and 15 further along z, so the 0.4 s tween carries it
			// into place. lastSliceY then advances so the next recycled slice stacks one step
			// higher. With the finish platform on in level mode there is no tween, and the slice
			// stays at the offset start.
			Vector3 startPos = finalPos;
			startPos.y -= 4.0f;
			startPos.z += 15f;
			sliceTransform.localPosition = startPos;

			slice.SetActive (true);
			lastSliceY += sliceToSliceDistance;

			DownAnim (sliceTransform, finalPos);
		}

		void DownAnim (Transform sliceTransform, Vector3 target)
		{
			if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL) {
				if (!RingleLevelManger.instance.isLevelFinishLevelPlatformEnable) {
					sliceTransform.DOLocalMove (target, 0.4f);
				}
			} else {
				sliceTransform.DOLocalMove (target, 0.4f);
			}
		}

		public void FindTheSliceToHighLight (float ballPos, bool isToFreeFallAfterBoost, bool isInTutorial)
		{
			// Only the first totalSlice entries are searched, and on equal distance the lower
			// index wins. After a boost the 1st to 3rd previous slices light up; otherwise the 4th
			// to 6th do.
			int closestSlice = 0;
			float smallestDistance = 9999;
			for (int i = 0; i < totalSlice; i++) {
				float distance = Mathf.Abs (ballPos - sliceScripts [i]._transform.position.y);

				if (distance < smallestDistance) {
					smallestDistance = distance;
					closestSlice = i;
				}
			}

			testVariable = closestSlice;

			if (RingleGameManager.Instance.isLevelSuccessfullyFinish) {
				return;
			}


			if (isToFreeFallAfterBoost) {
				sliceScripts [closestSlice].previousSlice.HighLight ();
				sliceScripts [closestSlice].previousSlice.previousSlice.HighLight ();
				sliceScripts [closestSlice].previousSlice.previousSlice.previousSlice.HighLight ();
			} else {
				sliceScripts [closestSlice].previousSlice.previousSlice.previousSlice.previousSlice.HighLight ();
				sliceScripts [closestSlice].previousSlice.previousSlice.previousSlice.previousSlice.previousSlice.HighLight ();
				sliceScripts [closestSlice].previousSlice.previousSlice.previousSlice.previousSlice.previousSlice.previousSlice.HighLight ();
			}
		}
	}
}
