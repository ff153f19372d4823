/*
 * Drives one falling item in the head-bouncing game: Unity's physics callbacks decide whether it
 * scores, ends the run, or is collected or removed, through the shared ObjectManager,
 * PlayerController, ScoreManager and level state. A direct head hit, or a Bonus-mode landing,
 * opens the border on the item's side and runs CheckBitLater, which calls ScoreSuccessful.
 * ScoreSuccessful updates the score, the mouth sprite and level completion, or else asks
 * ObjectManager.StartAgain for the next item. Side hits and bombs lead to GameOverFound. Once
 * CheckBitLater has run, isDead blocks the game-over paths, and in the tutorial Update freezes the
 * item until UnPause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

namespace Madhead {
public class Items : MonoBehaviour
{
	/// <summary>
	/// Side flag: −1 opens the left border and 1 the right one when the item scores or lands; other
	/// values touch neither border.
	/// </summary>
	public int isLeft = 1;
	Rigidbody2D rb2d;
	public bool onCollide = false;
	public bool canHit = false;
	/// <summary>
	/// Set by a head hit, the chandi trigger or a Bonus landing; while true, contact with colliding
	/// no longer ends the run and a Bonus exit does not score again.
	/// </summary>
	public bool perfecthead = false;
	/// <summary>
	/// Limits Arcade mode to one star per item; Bonus mode leaves it false, so each star contact
	/// pays.
	/// </summary>
	bool hadStar = false;
	/// <summary>
	/// Set together with perfecthead when a score is taken; GameOverFound returns early once it is
	/// true.
	/// </summary>
	bool scoreFound = false;
	/// <summary>
	/// Holds the velocity captured at the tutorial pause; while it is still zero the pause has not
	/// happened, which lets Update pause only once.
	/// </summary>
	Vector2 pastVelocity = PV.V_0_0;

	//Pause the ball
	public bool isPaused = false;
	float pastAngularVelocity;
    /// <summary>
    /// Set once the item has scored or ended the run; it blocks a second head score and a second
    /// game over.
    /// </summary>
    private bool isDead = false;
	[HideInInspector]
	public bool isBomb = false;
	void Start()
	{
		rb2d = GetComponent<Rigidbody2D> ();
	}

	void Update()
	{
		if (!ObjectManager.Instance.isDead) {

		} else {
			// While the shared run is over, the first child's rotation is held at zero every
			// frame.
			transform.GetChild(0).transform.localEulerAngles = PV.V_0_0_0;
		}

		//Tutorial stuffs
		if (GlobalData.isInTutorial) {
			var position = transform.position;
			// Freezes a non-bomb item near x = 0: stores its motion, zeroes it and makes the body
			// kinematic, so it waits in place until UnPause restores the stored values.
			if (Mathf.Abs (position.x) < 1 && !isPaused && pastVelocity == PV.V_0_0 && !isBomb) {
				ObjectManager.Instance.taphand.SetActive (true);
				isPaused = true;
				pastVelocity = rb2d.velocity;
				pastAngularVelocity = rb2d.angularVelocity;
				rb2d.angularVelocity = 0;
				rb2d.velocity = PV.V_0_0;

				//Tap To Continue :D
				rb2d.isKinematic = true;
			}
				
			// Bombs are not frozen; within 10 units of the centre they only show the don't-tap
			// prompt.
			if (Mathf.Abs (transform.position.x) < 10 && !isPaused && pastVelocity == PV.V_0_0 && isBomb)
				ObjectManager.Instance.donttap.SetActive (true);
		}
	}

	public void UnPause()
	{
		// Without a prior pause, pastVelocity holds no captured motion, so restoring it would stop
		// the item dead.
		if (!isPaused) return;
		rb2d.velocity = pastVelocity;
		rb2d.isKinematic = false;
		rb2d.angularVelocity = pastAngularVelocity;

	}

    private void OnTriggerExit2D(Collider2D col)
    {
        onCollide = false;

        // Only leaving the ground or a border matters; other trigger exits just clear onCollide.
        if (col.name == "ground" || col.name == "LeftSideBorder" || col.name == "RightSideBorder" || col.name == "Border")
        {
            if (ObjectManager.Instance.gameMode == GameMode.Arcade)
            {
                // A bomb leaving the play area counts as avoided: it is hidden at once and
                // destroyed a second later, and ScoreSuccessful runs the spawn step while isBomb
                // is still true, so no point is added.
                if (isBomb)
                {
                    gameObject.SetActive(false);
                    Destroy(gameObject, 1);

                    ObjectManager.Instance.donttap.SetActive(false);
                    ScoreSuccessful();
                }
                else
                {
                    Destroy(gameObject);
                }
            }
            else if (ObjectManager.Instance.gameMode == GameMode.Bonus)
            {
                // In Bonus mode the first exit scores like a head hit. StartCoroutine runs
                // CheckBitLater up to its yield at once, so the score is taken before the Destroy
                // below takes effect at the end of the frame.
                if (!perfecthead)
                {
                    ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().enabled = true;
                    ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().enabled = true;

                    if (isLeft == -1)
                    {
                        ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                    }

                    if (isLeft == 1)
                    {
                        ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                    }

                    perfecthead = true;
                    scoreFound = true;
                    StartCoroutine(CheckBitLater());
                }
                Destroy(gameObject);
            }
        }
    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("Triger Name : " + col.name);

        MadHeadTagManager tagData = col.GetComponent<MadHeadTagManager>();

        if (col.name == "Letter")
        {
            string lettersLeft = PlayerPrefs.GetString("Collect");
            // The letter's text must be present in the saved Collect string. Its first occurrence
            // is removed, so DUCK with C gives DUK, and an empty result marks the goal as found.
            lettersLeft = lettersLeft.Remove(lettersLeft.IndexOf(col.transform.GetChild(0).GetComponent<Text>().text), 1);

            if (lettersLeft == string.Empty)
                PlayerPrefs.SetInt("GOAL_FOUND", 1);

            PlayerPrefs.SetString("Collect", lettersLeft);
            ObjectManager.collected += col.transform.GetChild(0).GetComponent<Text>().text[0];

            // Turning the particle object off and on restarts it before it is moved to the item.
            ObjectManager.Instance.letterParticle.SetActive(false);
            ObjectManager.Instance.letterParticle.SetActive(true);
            ObjectManager.Instance.letterParticle.transform.position = this.gameObject.transform.localPosition;

            col.gameObject.SetActive(false);
        }

        else if (tagData != null && tagData.tagType == Tags.Helmet && PlayerController.Instance.isHelmetOn == false)
        {
            // A helmet is picked up only while none is worn.
            col.gameObject.SetActive(false);
            PlayerController.Instance.GotHelmet();
        }

        else if (col.name == "chandi")
        {
            // Marks the item, so the side-hit game over in OnCollisionEnter2D no longer applies.
            perfecthead = true;
        }

        else if (col.name == "head" || col.name == "colliding")
        {
            if (isBomb)
            {
                Debug.Log("isBomb");
                // isBomb is cleared first, so a later ScoreSuccessful in this call counts the
                // blast as a normal point in Arcade mode.
                isBomb = false;

                this.gameObject.SetActive(false);
                GetComponent<CircleCollider2D>().enabled = false;

                ObjectManager.Instance.bombExplode.SetActive(false);
                ObjectManager.Instance.bombExplode.SetActive(true);
                ObjectManager.Instance.bombExplode.transform.localPosition = this.gameObject.transform.localPosition;

                SoundManager.PlaySound(MadHeadSoundclips.Instance.blast);

                Camera.main.GetComponent<CameraShake>().ShakeCamera(0.4f, 0.2f, 0.0015f);

                // Without a worn or visible helmet the blast kills the player; GameOverFound still
                // returns early if this item had already scored or died.
                if (PlayerController.Instance.isHelmetOn == false
                && PlayerController.Instance.helmet.activeInHierarchy == false)
                {
                    PlayerController.Instance.DeathByBomb();
                    GameOverFound(false);
                }

                else if (PlayerController.Instance.isHelmetOn == true
                        || PlayerController.Instance.helmet.activeInHierarchy == true)
                {
                    PlayerController.Instance.isHelmetOn = false;
                    PlayerController.Instance.helmet.SetActive(false);

                    // The worn helmet is hidden and a loose copy is flung off. sign is −1 for
                    // rolls 5–9 and 1 for 0–4, which gives a push of (±300, 200), a spin of 30–59
                    // in the same direction, and removal after 2 s.
                    GameObject duplicate = Instantiate(PlayerController.Instance.helmet);
                    duplicate.SetActive(true);
                    duplicate.transform.SetParent(null);

                    duplicate.transform.position = PlayerController.Instance.helmet.transform.position;
                    duplicate.GetComponent<Rigidbody2D>().isKinematic = false;

                    int sign = UnityEngine.Random.Range(0, 10) >= 5 ? -1 : 1;

                    duplicate.GetComponent<Rigidbody2D>().AddForce(new Vector2(200 * 1.5F * sign, 200f));
                    duplicate.GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(30, 60) * sign;
                    duplicate.GetComponent<CircleCollider2D>().isTrigger = false;

                    Destroy(duplicate, 2f);

                    ScoreSuccessful();
                }
            }
        }

        else if (col.name == "Star" && hadStar == false)
        {
            // Only Arcade mode marks the star as taken, so in Bonus mode every star contact by
            // this item pays 1 currency.
            if (ObjectManager.Instance.gameMode == GameMode.Arcade)
            {
                hadStar = true;
            }

            SoundManager.PlaySound(MadHeadSoundclips.Instance.giveStar);
            CurrencyManager.UpdateCurrency(1);
            col.GetComponent<ZoomInOut>().SetDisable();
        }

        else if (tagData != null && tagData.tagType == Tags.ScoreBall)
        {
            // The score ball's collider is switched off so it cannot score twice.
            col.GetComponent<CircleCollider2D>().enabled = false;
            ScoreSuccessful();
        }
    }


    /// <summary>
    /// Turns a scored item into a heavy falling body and scores it. isDead is set first, so landing
    /// afterwards does not end the run. The single yield only makes this a coroutine; all the work
    /// happens when it starts.
    /// </summary>
    IEnumerator CheckBitLater()
    {
        canHit = true;
        isDead = true;
        rb2d.isKinematic = false;
        rb2d.gravityScale = 6;
        rb2d.drag = 1;
        rb2d.mass = 10;

        SoundManager.PlaySound(MadHeadSoundclips.Instance.scoreCollect);
        ScoreSuccessful();
        yield return null;
    }

    void ScoreSuccessful()
    {
        // Making the item a trigger stops it from bouncing off anything further.
        GetComponent<CircleCollider2D>().isTrigger = true;

        if (isBomb == false && ObjectManager.Instance.gameMode == GameMode.Arcade)
        {
            // Only non-bomb items in Arcade mode add a point.
            ScoreManager.UpdateScore(1);
        }

        // Every tenth point, and also a score of 0, shows the happy mouth.
        if (ScoreManager.Score % 10 == 0)
        {
            PlayerController.Instance.mouth.sprite = PlayerController.Instance.happyMouth;
        }
        else
        {
            PlayerController.Instance.mouth.sprite = PlayerController.Instance.normalMouth;
        }

        // iF Level is On
        if (LevelManager.IsInLevel &&
        IsLevelComplete())
        {
            // Reaching the level target ends the level and skips both the spawn step and the
            // isDead flag below.
            LevelManager.LevelOver(true);
            return;
        }
        else
        {
            // Random.Range(0, 10) yields 0–9, so a new combo starts with 6 chances in 10 once the
            // score passes 10 and no combo is running. Its length runs from 1 to min(Score / 5,
            // 5): a score of 12 gives 1 or 2, and a score of 30 gives 1 to 5.
            if (UnityEngine.Random.Range(0, 10) <= 5 && ObjectManager.Instance.combo <= 0 && ScoreManager.Score > 10)
            {
                ObjectManager.Instance.combo = UnityEngine.Random.Range(1, Mathf.Min(ScoreManager.Score / 5, 5) + 1);
            }

            if (ObjectManager.Instance.combo > 0)
            {
                // Combo spawns pass 0.04–0.09 to StartAgain, because (Score + 20) / 2 is at least
                // 4 for any score of 0 or more; the normal path below passes 0.08–0.19. Each combo
                // spawn uses up one count.
                ObjectManager.Instance.StartAgain(UnityEngine.Random.Range(Mathf.Min((ScoreManager.Score + 20) / 2, 4), 10) / 100f); ObjectManager.Instance.combo--;
            }
            else
            {
                ObjectManager.Instance.StartAgain(UnityEngine.Random.Range(8, 20) / 100f);
            }
        }
        isDead = true;
    }

    private bool IsLevelComplete()
    {
        // Only the Easy, Medium and Hard types can complete a level; any other type returns false.
        if (LevelManager.CurrentLevelType == LevelType.Easy
            && IsLevelTargetScoreFulfilled(LevelManager.CurrentLevelType))
        {
            return true;
        }

        else if (LevelManager.CurrentLevelType == LevelType.Medium
                && IsLevelTargetScoreFulfilled(LevelManager.CurrentLevelType))
        {
            return true;
        }

        else if (LevelManager.CurrentLevelType == LevelType.Hard
                && IsLevelTargetScoreFulfilled(LevelManager.CurrentLevelType))
        {

            return true;
        }

        return false;
    }

    bool IsLevelTargetScoreFulfilled(LevelType levelType)
    {
        switch (levelType)
        {
            case LevelType.Easy:
                // The target must equal the score exactly, so completion fires on the point that
                // reaches it and not on later ones.
                if (MadHeadLevelManager.Instance.GetLevelScore(MadHeadLevelManager.Instance.EASY_LEVEL, LevelManager.CurrentLevelNumber) == ScoreManager.Score)
                {
                    return true;
                }
                break;

            case LevelType.Medium:
                if (MadHeadLevelManager.Instance.GetLevelScore(MadHeadLevelManager.Instance.MEDIUM_LEVEL, LevelManager.CurrentLevelNumber) == ScoreManager.Score)
                {
                    return true;
                }
                break;

            case LevelType.Hard:
                if (MadHeadLevelManager.Instance.GetLevelScore(MadHeadLevelManager.Instance.HARD_LEVEL, LevelManager.CurrentLevelNumber) == ScoreManager.Score)
                {
                    return true;
                }
                break;
        }

        return false;
    }

    void GameOverFound(bool sideDeath = false)
    {
        // Only the first failure per item acts, and an item that has scored cannot fail.
        if (isDead || scoreFound)
        {
            return;
        }

        // The item becomes a heavy dynamic body and is removed after 6 s.
        rb2d.isKinematic = false;
        rb2d.gravityScale = 7;
        rb2d.drag = 1;
        rb2d.mass = 8;

        Destroy(gameObject, 6);

        isDead = true;
        ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().enabled = true;
        ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().enabled = true;

        // Both borders are made solid, so the failed item collides with them instead of passing
        // through.
        ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = false;
        ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = false;
        PlayerController.Instance.isAlive = false;

        if (sideDeath)
        {
            // A side hit waits 0.5 s so the angry reaction can play first. Invoke finds
            // DelayAnimation by name, so renaming it breaks this call.
            Invoke("DelayAnimation", 0.5f);
        }
        else
        {
            PlayerController.Instance.PlayGameOverAnimation();
        }
    }

    void DelayAnimation()
    {
        PlayerController.Instance.PlayGameOverAnimation();
    }
    void DelayCall()
    {
        StartCoroutine(CheckBitLater());
    }
    
    
    
    private void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("Collision Name : " + col.collider.name);

        // A direct head hit by a live non-bomb scores. In Arcade mode the border on the item's
        // side is enabled as a trigger so the item can leave through it.
        if (col.collider.name == "head" && !isDead && !isBomb)
        {
            if (ObjectManager.Instance.gameMode == GameMode.Arcade)
            {
                ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().enabled = true;
                ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().enabled = true;

                if (isLeft == -1)
                {
                    ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }

                if (isLeft == 1)
                {
                    ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }
            }
            else if (ObjectManager.Instance.gameMode == GameMode.Bonus)
            {
            }
            perfecthead = true;
            scoreFound = true;
            StartCoroutine(CheckBitLater());
        }

        else if (col.collider.name == "head" && !isDead && isBomb)
        {
            // Bomb contact with the head is handled in OnTriggerEnter2D instead.
            return;
        }

        else if (col.collider.name == "colliding" && perfecthead == false )
        {
            // Touching colliding before any head hit ends an Arcade run: a normal item first plays
            // the angry reaction, while a bomb goes straight to GameOverFound.
            if (ObjectManager.Instance.gameMode == GameMode.Arcade)
            {
                if (isBomb == false)
                {
                    SoundManager.PlaySound(MadHeadSoundclips.Instance.bonusPoint);

                    Camera.main.GetComponent<CameraShake>().ShakeCamera(0.4f, 0.1f, 0.004f);

                    PlayerController.Instance.head.transform.localEulerAngles = PV.V_0_0_0;
                    PlayerController.Instance.head.GetComponent<Animator>().Rebind();
                    PlayerController.Instance.head.GetComponent<Animator>().SetTrigger("side-angry-anim");


                    // The head tints red over 0.2 s and fades back after 0.7 s; the left eye jumps
                    // to 1.6 scale and returns to 1 after 0.6 s.
                    PlayerController.Instance.head.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 0.6f, 0.6f, 1), 0.2f);
                    PlayerController.Instance.head.GetComponent<SpriteRenderer>().DOColor(PV.COLOR_1_1_1_1, 0.2f).SetDelay(0.7f);

                    PlayerController.Instance.leftEye.transform.DOScale(PV.V_1_1_1, 0.05f).SetDelay(0.6f);
                    PlayerController.Instance.leftEye.transform.localScale = new Vector3(1.6f, 1.6f, 1f);

                    GameOverFound(true);
                }
                else
                {
                    GameOverFound();
                }
            }
            else if (ObjectManager.Instance.gameMode == GameMode.Bonus)
            {
                // In Bonus mode the item only falls harder instead of ending the run.
                GetComponent<Rigidbody2D>().isKinematic = false;
                GetComponent<Rigidbody2D>().gravityScale = 5;
            }
        }

        else if (col.collider.name == "ground" || col.collider.name == "LeftSideBorder" || col.collider.name == "RightSideBorder")
        {
            if (ObjectManager.Instance.gameMode == GameMode.Arcade)
            {
                if (isLeft == -1)
                {
                    ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }

                if (isLeft == 1)
                {
                    ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }

                GetComponent<Rigidbody2D>().gravityScale = 4;

                if (col.collider.name == "ground" && transform.GetChild(0).GetComponent<Renderer>().isVisible)
                {
                    // Volume grows with vertical speed: 4.5 gives 0.4 and 9 gives 0.9, while zero
                    // or downward speed gives −0.1.
                    SoundManager.Instance.fxSource.volume = Mathf.Max(GetComponent<Rigidbody2D>().velocity.y, 0) / 9f - 0.1f;
                    SoundManager.PlaySound(MadHeadSoundclips.Instance.smash);
                }

                if ((col.collider.name == "LeftSideBorder" || col.collider.name == "RightSideBorder") && transform.GetChild(0).GetComponent<Renderer>().isVisible)
                {
                    SoundManager.PlaySound(MadHeadSoundclips.Instance.charFail);
                }

                // A landing after a score finds isDead set and ends nothing; otherwise the run
                // ends here without GameOverFound's physics changes.
                if (isDead)
                {
                    return;
                }
                else
                {
                    isDead = true;
                    PlayerController.Instance.PlayGameOverAnimation();
                    PlayerController.Instance.isAlive = false;
                }
            }
            else if (ObjectManager.Instance.gameMode == GameMode.Bonus)
            {
                // In Bonus mode, landing on the ground or a border scores the same way as a head
                // hit.
                ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().enabled = true;
                ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().enabled = true;

                if (isLeft == -1)
                {
                    ObjectManager.Instance.leftSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }

                if (isLeft == 1)
                {
                    ObjectManager.Instance.rightSideBorder.GetComponent<BoxCollider2D>().isTrigger = true;
                }

                perfecthead = true;
                scoreFound = true;
                StartCoroutine(CheckBitLater());
            }
        }
    }

    public void Restart()
    {
        Navigation.LoadScene(Scenes.MadHead);
    }
}
}
