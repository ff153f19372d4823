/*
 * Shows a ruby pickup once the score passes a randomly raised threshold, then moves it between
 * random spots through a timed coroutine before shrinking and fading it away. The threshold resets
 * whenever gameplay starts and after each showing. HideRuby stops the showing coroutine,
 * deactivates the ruby and has RecycleRuby reset its sprite scale, color and collider.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


namespace ThreeSixty {
	public class ThreeSixtyRubyManager : MonoBehaviour {

		public static ThreeSixtyRubyManager Instance;

		public ThreeSixtyRuby ruby;


		/// <summary>
		/// Score the player must exceed before CheckToShowRuby shows a ruby; set by
		/// IncreaseRubyShowCounter.
		/// </summary>
		int minScoreToShowRuby;

		public IEnumerator showRuby;


		void OnEnable()
		{
			GameEvents.OnGamePlay += OnGamePlay;		
		}

		void OnDisable()
		{
			GameEvents.OnGamePlay -= OnGamePlay;
		}

		void OnGamePlay()
		{
			IncreaseRubyShowCounter ();
		}


		void Awake () { Instance = this; }
		
		void Start ()
		{ 
			ruby.gameObject.SetActive (false);
		}


		public void CheckToShowRuby ()
		{
			if(ScoreManager.Score > minScoreToShowRuby) {
				IncreaseRubyShowCounter ();
				ShowRuby ();
			}
		}


		void IncreaseRubyShowCounter()
		{
			// Integer Random.Range gives 5 to 9, so at a score of 12 the next ruby needs a score
			// above 17 to 21.
			minScoreToShowRuby = ScoreManager.Score+Random.Range (5, 10);
		}
		

		public void ShowRuby()
		{            
			// The coroutine is kept in showRuby so HideRuby can stop it by reference.
			showRuby = ShowingRuby();
			StartCoroutine(showRuby);
		}

		IEnumerator ShowingRuby() 
		{			
			ruby.gameObject.SetActive (true);
			ruby.gameObject.transform.position = GetRandomPos ();
			ruby.spriteRenderer.transform.DOScale (1.1f, 0.3f);
			yield return PV.W_P3;
			ruby.spriteRenderer.transform.DOScale (1.0f, 0.3f);
			yield return PV.W_1;
			ruby.gameObject.transform.position = GetRandomPos ();
			yield return PV.W_1;
			ruby.gameObject.transform.position = GetRandomPos ();
			yield return PV.W_1;
			ruby.gameObject.transform.position = GetRandomPos ();
			yield return PV.W_4;

			if(ruby.gameObject != null) StartCoroutine (HideRuby ());
			
		}

		public IEnumerator HideRuby  ()
		{
			StopCoroutine (showRuby);
			ruby.spriteRenderer.transform.DOScale(1.1f, 0.3f);
			yield return PV.W_P3;
			ruby.spriteRenderer.transform.DOScale(2.03f, 0.2f);
			ruby.spriteRenderer.DOFade(0, 0.2f);
			yield return PV.W_P2;
			ruby.gameObject.SetActive (false); 
			RecycleRuby (); 
			yield return null;


		}

		void RecycleRuby()
		{
			ruby.spriteRenderer.gameObject.transform.localScale = PV.V_0_0_0;
			ruby.spriteRenderer.color = Color.white;
			ruby.boxCollider2D.enabled = true;

		}


		Vector2 GetRandomPos()
		{
			return new Vector2 (Random.Range(-1, 1), Random.Range(-1, 1));
		}

	}
}
