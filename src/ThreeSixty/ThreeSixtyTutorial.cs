/*
 * On every gameplay start, fades in the left and right sprites and four text meshes over one
 * second, holds them, then fades them out. Afterward it deactivates the two sprites; the text
 * meshes stay active at zero alpha.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


namespace ThreeSixty {
	public class ThreeSixtyTutorial : MonoBehaviour {
		public TextMesh tapHere1;
		public TextMesh tapHere2;
		public TextMesh rightRotate;
		public TextMesh leftRotate;

		public GameObject leftSprite;
		public GameObject rightSprite;

		void OnEnable()
		{
			GameEvents.OnGamePlay += OnGamePlayStart;		
		}

		void OnDisable()
		{
			GameEvents.OnGamePlay -= OnGamePlayStart;
		}

		void OnGamePlayStart()
		{
			StartCoroutine (ShowTutorial ());
		}

		IEnumerator ShowTutorial() {
			leftSprite.SetActive(true);
			rightSprite.SetActive(true);
			leftSprite.GetComponent<SpriteRenderer>().DOFade(1, 1);
			rightSprite.GetComponent<SpriteRenderer>().DOFade(1, 1);
			// Renderer.material gives each renderer its own material instance, so these fades
			// affect only this text.
			tapHere1.GetComponent<MeshRenderer>().material.DOFade(1, 1);
			tapHere2.GetComponent<MeshRenderer>().material.DOFade(1, 1);
			leftRotate.GetComponent<MeshRenderer>().material.DOFade(1, 1);
			rightRotate.GetComponent<MeshRenderer>().material.DOFade(1, 1);

			// Counted from the start of the fade-in, so everything is fully shown for about two
			// seconds.
			yield return new WaitForSeconds (3.0f);

			leftSprite.GetComponent<SpriteRenderer>().DOFade(0, 1);
			rightSprite.GetComponent<SpriteRenderer>().DOFade(0, 1);
			tapHere1.GetComponent<MeshRenderer>().material.DOFade(0, 1);
			tapHere2.GetComponent<MeshRenderer>().material.DOFade(0, 1);
			leftRotate.GetComponent<MeshRenderer>().material.DOFade(0, 1);
			rightRotate.GetComponent<MeshRenderer>().material.DOFade(0, 1);

			yield return PV.W_1;

			leftSprite.SetActive(false);
			rightSprite.SetActive(false);


			yield return null;
		}
	}
}
