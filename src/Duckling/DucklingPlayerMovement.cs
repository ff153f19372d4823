/*
 * Runs the player piece and the obstacle spawner. Update does nothing until gameplay is on,
 * unpaused and started. Each frame it then tilts the sprites by horizontal position, follows
 * finger drags sideways, spawns pooled obstacles in waves whose rotation pattern changes between
 * waves, fires bullets while ammo is held, and steps the selected character's sprite animation.
 * Trigger enters handle death, shield breaks and pickups. Trigger exits score passed obstacles
 * and, in levels, count the remaining score down to a level win. Start reads
 * DucklingStoreSprites.Instance, which its Awake assigns.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using AFPSystem;
using Sirenix.OdinInspector;
using CC;
#pragma warning disable 0693

namespace Duckling
{
	public class DucklingPlayerMovement : MonoBehaviour {
		/// <summary>
		/// Singleton handle; Awake overwrites it, so the last player to wake is the one other code
		/// reaches.
		/// </summary>
		public static DucklingPlayerMovement Instance;
		public DifficultyMode mode;
		public GamePlayMode gameplayMode;
		public GameObject obs;
		public GameObject bullet;
		public Vector3 origin;
		private Rigidbody2D rb2d;
		/// <summary>
		/// lastType is the rotation pattern in force (0, 1 or 2), and rolledType is the newest
		/// roll. lastChange is set during the one skipped spawn that separates two patterns.
		/// </summary>
		private int lastType;
		private bool lastChange;
		private int rolledType;
		private float bulletTimer;
		public bool gotBullet;
		public int bulletNo;
		public float counter;
		public ParticleSystem deadExplosion;
		public ParticleSystem starCollectParticle;
		public ParticleSystem brokenParticle;
		public ParticleSystem miniBrokeParticle;
		public GameObject celebrationParticleObj;
		public GameObject shield;
		public GameObject starUI;
		public DucklingPlayerParticle playerParticle;
		[HideInInspector] public bool gotShield;
		[HideInInspector] public int lastScoreForShield;
		/// <summary>
		/// Incremented once per wave and taken modulo 3, so the difficulty mode cycles 1, 2, 0, 1
		/// and so on.
		/// </summary>
		private int nextMode;
		private int animIndex;
		private float animDuration;
		private float animTimer;     
		private int spriteIndex;
		private bool hasAnim;
		/// <summary>
		/// Touch lift state: 0 means no press, 1 means pressed but not yet lifted, and 2 means the
		/// lift tween has started.
		/// </summary>
		private int veryFirstTouch;
		/// <summary>
		/// Resting Y captured in Start; the press lift and the release drop both tween relative to
		/// it.
		/// </summary>
		private float initPosY;

		private void Awake()
		{
			Instance = this;
		}
		
		private List<GameObject> obsList = new List<GameObject>();
		/// <summary>
		/// angle grows by speed every frame, and speed and radius are copied onto each spawned
		/// obstacle.
		/// </summary>
		public float speed = 0.5f, radius = 10f, angle = 90f, diffAngle = 30f;
		private float spawnAngle = 90f;
		/// <summary>
		/// Spawns left in the current wave. A new wave starts once it drops below 0, so the
		/// starting 3 gives four spawns (3, 2, 1, 0) before the first pattern roll.
		/// </summary>
		private int nextCounter = 3;
		private float moveDelay = 10f;
		public float spawnDelay = 0.5f;
		/// <summary>
		/// Starts above the default spawnDelay of 0.5, so the first active frame spawns at once.
		/// </summary>
		private float spawnTimer = 1.0f;
		public float bulletCooldown = 2f;
	   
		public int dir = 1;
		public int score;
		/// <summary>
		/// Static, so the level countdown survives player reloads; OnTriggerExit2D only decrements
		/// it.
		/// </summary>
		public static int levelScore;
		private Vector3 oldMousePosition = Vector3.zero;
		
		/// <summary>
		/// If the sprite's rect is narrower than its texture, as in an atlas, it copies just that
		/// region into a new texture. Otherwise it returns the sprite's own texture, so the caller
		/// receives shared data. Only the widths are compared.
		/// </summary>
		public static Texture2D textureFromSprite(Sprite sprite)
		{
			if(sprite.rect.width != sprite.texture.width){
				Texture2D newTexture = new Texture2D((int)sprite.rect.width,(int)sprite.rect.height);
				Color[] newColors = sprite.texture.GetPixels((int)sprite.textureRect.x, 
														(int)sprite.textureRect.y, 
														(int)sprite.textureRect.width, 
														(int)sprite.textureRect.height );
				newTexture.SetPixels(newColors);
				newTexture.Apply();
				return newTexture; 
			}else
				return sprite.texture;
		}
		
		void Start()
		{
			rb2d = GetComponent<Rigidbody2D>();
			spawnAngle = angle;
			initPosY = transform.position.y;
			// Tints template children 0, 1, 2 and 4, plus each one's shadow child, with the first
			// store colors. Child 3 is skipped. This happens before the template is handed to the
			// pool preloader.
			for(int i = 0; i < 5; i++)
			{
				if(i == 3)
					continue;
				obs.transform.GetChild(i).GetComponent<SpriteRenderer>().color = DucklingStoreSprites.Instance.obsColors[0];
				obs.transform.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().color = DucklingStoreSprites.Instance.shadowColors[0];
			}
         
			ObjectPool.PreloadObjects(20, obs, obs.transform.parent, obsList);
			ReadyPlayer();
			// ReadyPlayer has just shown both sprite children; Start hides them again until
			// something else calls ReadyPlayer.
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			StartCoroutine(init());
		}

		/// <summary>
		/// Puts the selected item's sprite on both sprite children. It then takes the first
		/// animation entry whose index equals the selected item. If none matches, hasAnim stays
		/// false and animIndex keeps its old value, which then goes unused.
		/// </summary>
		public void ReadyPlayer()
		{
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
			if(GlobalData.isInGamePlay)
				playerParticle.gameObject.SetActive(true);
			transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = DucklingStoreSprites.Instance.charSprites[PurchaseManager.GetSelectedItemIndex()];
			transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = DucklingStoreSprites.Instance.charSprites[PurchaseManager.GetSelectedItemIndex()];
			hasAnim = false;
			for(int i = 0;i < DucklingStoreSprites.Instance.animations.Length; i++)
			{
				if(PurchaseManager.GetSelectedItemIndex() == DucklingStoreSprites.Instance.animations[i].index)
				{
					hasAnim = true;
					animIndex = i;
					animDuration = DucklingStoreSprites.Instance.animations[i].duration;
					break;
				}
			}
		}
		
		private IEnumerator init()
		{
			yield return new WaitForEndOfFrame();
		}
		
		private void Update()
		{
			if(GlobalData.isInGamePlay == false || GlobalData.isInPause || DucklingManager.Instance.hasStarted == false)
				return;
			// Tilts both sprites by -8 degrees per unit of x, so x = 1.5 gives -12 degrees.
			transform.GetChild(0).localEulerAngles = new Vector3(0f, 0f, -transform.localPosition.x * 8f);
			transform.GetChild(1).localEulerAngles = new Vector3(0f, 0f, -transform.localPosition.x * 8f);
			
			// This check runs before the input check, so the 0.6 lift starts on the frame after
			// the press. DOKill stops any running move so tweens don't stack.
			if(veryFirstTouch == 1)
			{
				veryFirstTouch = 2;
				transform.DOKill();
				transform.DOLocalMoveY(initPosY + 0.6f, 0.3f);
			}
			if(Input.GetMouseButtonDown(0))
			{
				if(veryFirstTouch == 0)
				{
					veryFirstTouch = 1;
				}
				if(DucklingTutorial.Instance)
				{
					DucklingTutorial.Instance.hand.transform.DOKill();
					DucklingTutorial.Instance.ring.transform.DOKill();
				}
				oldMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			if(Input.GetMouseButtonUp(0))
			{
				veryFirstTouch = 0;
				transform.DOKill();transform.DOLocalMoveY(initPosY, 0.3f);
			}
			// Advances a fixed 0.016 per frame rather than elapsed time, so frame timing follows
			// the frame rate.
			if(hasAnim)
				animTimer+=0.016f;

			if(animTimer > animDuration)
			{
				animTimer = 0f;
				// Shows the current frame and then advances, so each change displays the frame
				// chosen on the previous pass.
				transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = DucklingStoreSprites.Instance.animations[animIndex].GetCurrentFrame();
				transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = DucklingStoreSprites.Instance.animations[animIndex].GetCurrentFrame();
				DucklingStoreSprites.Instance.animations[animIndex].PlayNextFrame();
				spriteIndex+=1;
			}

			angle += speed;
			// Past a score of 40, speed gains 0.00016 per frame. Going from the default 0.5 to the
			// 0.9 cap takes 0.4 / 0.00016 = 2500 frames.
			if(ScoreManager.Score > 40)
			{
				speed+=0.00016f;
			}
			// cap Ball Speed
			if(speed > 0.9f)
				speed = 0.9f; 
			if(spawnDelay < 0.4f)
				spawnDelay = 0.4f;

			// Keeps moveDelay ahead of the score. At moveDelay 10 and score 23, 23 > 22, so
			// moveDelay becomes 35. A score of 11 leaves it unchanged.
			if(ScoreManager.Score > moveDelay)
			{
				if(ScoreManager.Score > (moveDelay + 12))
					moveDelay = ScoreManager.Score + 12;
			}
			DucklingObstacle randObs = null;
			spawnTimer += 0.016f;
			if(LevelManager.IsInLevel)
			{
				// Levels are 1-based while the properties array is 0-based. This only ever
				// switches gameplayMode to REVERSE; nothing here switches it back.
				if(DucklingLevelController.instance.currentProperties[LevelManager.CurrentLevelNumber - 1].isReverse)
				{
					gameplayMode = GamePlayMode.REVERSE;
				}
			}   

			if (spawnTimer > spawnDelay) 
			{
				spawnTimer = 0;
				if(nextCounter < 0)
				{
					// Integer Range excludes the max, giving 5 to 9, so a wave holds 6 to 10
					// spawns.
					nextCounter = UnityEngine.Random.Range(5,10);
					// No reroll while a change is pending, so the skipped spawn and the following
					// one agree on the pattern.
					if(lastChange == false)
						rolledType = UnityEngine.Random.Range(0, 3);

					// On a pattern change the spawn is skipped once and the timer restarts at a
					// quarter of the delay, leaving a short gap between waves; the next pass keeps
					// rolledType and clears lastChange.
					if(lastType != rolledType || lastChange)
					{
						if(!lastChange)
						{
							lastType = rolledType;
							lastChange = true;
							spawnTimer = spawnDelay * 0.25f;
							return;
						}
						else
						{
							lastChange = false;
							lastType = rolledType;
						}
					}
					mode = (DifficultyMode)(++nextMode % 3);
					// bulletNo is reset through the static Instance, which is this object whenever
					// it was the last to wake.
					if(mode == DifficultyMode.BULLET)
						Instance.bulletNo = 0;
				}
				// In a level, spawning stops once score reaches the level's target. In endless
				// play it never stops. score counts spawned obstacles, not points.
				if((LevelManager.IsInLevel && DucklingLevelController.instance.currentProperties[LevelManager.CurrentLevelNumber - 1].score > score) || !LevelManager.IsInLevel)
				{							
					score++;
					GameObject obsGO = ObjectPool.GetObject(obs, obs.transform.parent, obsList); 
					randObs = obsGO.GetComponent<DucklingObstacle>();
					randObs.gameObject.SetActive(true);
					// The start angle depends on mode: 80 in the tutorial, 280 in reverse and 120
					// otherwise. The origin x mirrors at ±9.7.
					if(GlobalData.isInTutorial)
					{
						randObs.angle = 80f;
					}
					else if(gameplayMode == GamePlayMode.REVERSE)
					{
						randObs.angle = 280f;
					}
					else
					{
						randObs.angle = 120f;
					}
					if(gameplayMode == GamePlayMode.REVERSE)
					{
						origin.x = -9.7f;
						randObs.origin = origin;
					}
					else
					{
						origin.x = 9.7f;
						randObs.origin = origin;
					}
					randObs.speed = speed;
					randObs.radius = radius;
					if(gameplayMode == GamePlayMode.REVERSE)
					{
						// Pattern 0 fixes one direction and pattern 1 the other. Pattern 2
						// alternates by nextCounter parity before the decrement: 6 gives clockwise
						// and 5 anticlockwise.
						switch(lastType)
						{
							case 0: 
							randObs.rot = OBS_ROT.REVERSE_CW;
							break;
							case 1: 
							randObs.rot = OBS_ROT.REVERSE_ACW;
							break;
							case 2: 
							randObs.rot = nextCounter % 2 == 0 ? OBS_ROT.REVERSE_CW : OBS_ROT.REVERSE_ACW;
							break;
						}
					}
					else
					{
						switch(lastType)
						{
							case 0: 
							randObs.rot = OBS_ROT.CW;
							break;
							case 1: 
							randObs.rot = OBS_ROT.ACW;
							break;
							case 2: 
							randObs.rot = nextCounter % 2 == 0 ? OBS_ROT.CW : OBS_ROT.ACW;
							break;
						}
					}
					nextCounter--;
					randObs.RandomObs(randObs.transform);
					spawnAngle += diffAngle;
				}
			}
			// The timer keeps running while there is no ammo, so a fresh pickup fires on the next
			// frame if the cooldown has already passed.
			bulletTimer += 0.016f;
			if(bulletTimer > bulletCooldown)
			{
				if(gotBullet)
				{
					bulletTimer = 0f;
					GameObject firedBullet =  Instantiate(bullet, bullet.transform.parent);
					firedBullet.SetActive(true);
					firedBullet.transform.position = transform.position;
					// The bullet moves up at 14 units per second and is destroyed after 0.7 s, so
					// it reaches about 9.8 units.
					firedBullet.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 14f);
					Destroy(firedBullet, 0.7f);
					SoundManager.PlaySound(DucklingSoundClips.Instance.bullet);
				}
			}
			if(Input.GetMouseButton(0))
			{
				Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				var target = transform.localPosition;
				// Sideways motion is the finger's world-space delta scaled by 1.1, measured from
				// the last frame's point rather than from the press.
				target.x -= (oldMousePosition.x - mousePosition.x) * 1.1f;
				if(DucklingTutorial.Instance)
				{
					// The tutorial ring follows the same delta at 100.1 times, clamped to ±225 in
					// local units.
					DucklingTutorial.Instance.ring.transform.localPosition = new Vector3(Mathf.Clamp(DucklingTutorial.Instance.ring.transform.localPosition.x - (oldMousePosition.x - mousePosition.x) * 100.1f, -225f, 225f), DucklingTutorial.Instance.ring.transform.localPosition.y, DucklingTutorial.Instance.ring.transform.localPosition.z);
				}
				oldMousePosition = mousePosition;
				// Moves apply only while the target stays inside (-3, 3). Outside that band the
				// player holds still, but oldMousePosition has already advanced, so the overshoot
				// is dropped. The 0.88 lerp covers 88% of the gap each frame.
				if(target.x > -3f && target.x < 3f)
				{
					transform.localPosition = Vector3.Lerp(transform.localPosition,  
					target,
					0.88f);
				}
				
				// The tilt uses the target even when the move was refused, so the sprite leans
				// toward the edge it is pressing against.
				transform.GetChild(0).localEulerAngles = new Vector3(0f, 0f, -target.x * 8f);
				transform.GetChild(1).localEulerAngles = new Vector3(0f, 0f, -target.x * 8f);

			}
		}
		
		void CollectAnimation(GameObject go)
		{
			// The copy shrinks over 0.5 s, but it is destroyed when the 0.3 s fade ends, so the
			// shrink never finishes.
			GameObject copy = Instantiate(go);

			GetComponent<DucklingTagManager>().tagType = Tags.Untagged;
			copy.SetActive(true);
			copy.transform.localScale = go.transform.localScale;
			copy.transform.position = go.transform.position;
			copy.transform.rotation = go.transform.rotation;
			copy.GetComponent<BoxCollider2D>().enabled = false;
			copy.transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 0.5f);
			copy.GetComponent<SpriteRenderer>().DOFade(0f, 0.3f).OnComplete(() => {
				Destroy(copy);
			});
		}
		
		void OnTriggerEnter2D(Collider2D col)
		{
			// Colliders without a DucklingTagManager are ignored. The tag checks below are
			// independent ifs, each running its own branch.
			DucklingTagManager tag = col.GetComponent<DucklingTagManager>();
			if(tag == null)
				return;
            if (tag.tagType == Tags.Obstacle || tag.tagType == Tags.BrokenObstacle)
            {
                if (gotShield == false)
                {
                    // The green tint is cleared again in OnTriggerExit2D when an obstacle leaves.
                    transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 1f);
                    SoundManager.PlaySound(DucklingSoundClips.Instance.explodeSound);
                    VibrationManager.TriggerVibration(HapticTypes.Failure);
                    Camera.main.GetComponent<DucklingCameraShake>().ShakeCamera(0.2f, 0.1f, 0.002f);
                    // The player is deactivated here. OnTriggerExit2D tests activeSelf to keep
                    // this state from triggering a level win.
                    gameObject.SetActive(false);
                    rb2d.velocity = PV.V_0_0;
                    deadExplosion.transform.position = transform.position;
                    var main = deadExplosion.main;
                    var color = col.GetComponent<SpriteRenderer>().color;
                    // The explosion takes the obstacle's RGB at full alpha.
                    main.startColor = new Color(color.r, col.GetComponent<SpriteRenderer>().color.g, col.GetComponent<SpriteRenderer>().color.b, 1f);
                    // Toggling off then on re-enables the explosion even if an earlier death left
                    // it active.
                    deadExplosion.gameObject.SetActive(false);
                    deadExplosion.gameObject.SetActive(true);
                    // The end-of-run call is delayed by one second so the explosion can play.
                    Invoke("Restart", 1f);
                }
                else if (gotShield == true)
                {
                    lastScoreForShield = ScoreManager.Score;
                    SoundManager.PlaySound(DucklingSoundClips.Instance.shieldBreak);
                    col.gameObject.SetActive(false);
                    // Obstacles named "1" and "2" have companions at parent children 3 and 4, and
                    // the shield hides those too.
                    if (col.gameObject.name == "1")
                    {
                        col.transform.parent.GetChild(3).gameObject.SetActive(false);
                    }
                    else if (col.gameObject.name == "2")
                    {
                        col.transform.parent.GetChild(4).gameObject.SetActive(false);
                    }
                    shield.SetActive(false);
                    // The endless pulse goes back to its start scale and alpha and is killed, so
                    // the next shield's pulse starts afresh.
                    shield.transform.GetChild(0).DORestart();
                    shield.transform.GetChild(0).DOKill();
                    shield.transform.GetChild(0).GetComponent<SpriteRenderer>().DORestart();
                    shield.transform.GetChild(0).GetComponent<SpriteRenderer>().DOKill();
                    gotShield = false;
                    brokenParticle.gameObject.SetActive(false);
                    brokenParticle.gameObject.SetActive(true);
                    var main = brokenParticle.main;
                    var color = col.GetComponent<SpriteRenderer>().color;
                    main.startColor = new Color(color.r, col.GetComponent<SpriteRenderer>().color.g, col.GetComponent<SpriteRenderer>().color.b, 1f);
                    // The break burst sits 2.5 units toward the obstacle's inner side, leftward
                    // for the "6-left" sprite and rightward otherwise. It is turned 180 degrees
                    // from the obstacle.
                    if (col.GetComponent<SpriteRenderer>().sprite.name == "6-left")
                    {
                        brokenParticle.transform.parent.position = col.transform.position - new Vector3(2.5f, 0);
                    }
                    else
                    {
                        brokenParticle.transform.parent.position = col.transform.position + new Vector3(2.5f, 0);
                    }
                    brokenParticle.transform.parent.eulerAngles = new Vector3(0f, 0f, col.transform.eulerAngles.z + 180);
                }
            }
            if (tag.tagType == Tags.Star)
            {
                starCollectParticle.transform.position = col.transform.position;
                // The copy gets Untagged and its collider is disabled so it can't trigger again in
                // flight. The original is hidden at once.
                GameObject starCopy = Instantiate(col.gameObject);
                starCopy.GetComponent<DucklingTagManager>().tagType = Tags.Untagged;
                starCopy.SetActive(true);
                col.gameObject.SetActive(false);
                starCopy.transform.localScale = col.transform.localScale;
                starCopy.transform.position = col.transform.position;
                starCopy.transform.rotation = col.transform.rotation;
                starCopy.GetComponent<BoxCollider2D>().enabled = false;
                starCopy.transform.DOScale(new Vector3(0.01f, 0.01f, 1f), 0.5f).SetDelay(0.15f);
                // X and Y use different eases so the copy arcs toward the star UI. The shrink
                // starts 0.15 s in. On arrival the UI pops from 1.2 back to 1.
                starCopy.transform.DOMoveX(starUI.transform.position.x, 0.5f).SetEase(Ease.InOutQuad);
                starCopy.transform.DOMoveY(starUI.transform.position.y, 0.5f).SetEase(Ease.OutCubic).OnComplete(() =>
                {
                    Destroy(starCopy);
                    starUI.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                    starUI.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetEase(Ease.InOutBounce);
                });
                CurrencyManager.UpdateCurrency(1);
                SoundManager.PlaySound(DucklingSoundClips.Instance.giveStar);
            }
            if (tag.tagType == Tags.Ammo)
            {
                SoundManager.PlaySound(DucklingSoundClips.Instance.ammoCollect);
                // Ammo lasts until a BULLET or HORIZONTAL obstacle's score collider is passed (see
                // OnTriggerExit2D).
                gotBullet = true;
                CollectAnimation(col.gameObject);
                col.gameObject.SetActive(false);
            }
            if (tag.tagType == Tags.Shield)
            {
                col.gameObject.SetActive(false);
                shield.SetActive(true);
                SoundManager.PlaySound(DucklingSoundClips.Instance.shield);
                // SetLoops(-1) repeats the pulse until the shield-break branch resets and kills
                // it.
                shield.transform.GetChild(0).DOScale(new Vector3(1.6f, 1.6f, 1f), 0.5f).SetLoops(-1);
                shield.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0f, 0.5f).SetLoops(-1);
                gotShield = true;
            }
            if (tag.tagType == Tags.Powerup)
            {
                col.gameObject.SetActive(false);
                // Index 0 is skipped. Any later sibling of the obstacle template whose local Z
                // rotation exceeds 140 degrees (in the 0–360 range) is moved far away and hidden.
                for (int i = 1; i < obs.transform.parent.childCount; i++)
                {
                    if (obs.transform.parent.GetChild(i).localEulerAngles.z > 140)
                    {
                        obs.transform.parent.GetChild(i).localPosition = new Vector3(1000f, 1000f, 0f);
                        obs.transform.parent.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
        }

		/// <summary>
		/// Reached through Invoke one second after a death. Endless mode raises the game-over
		/// event, and a level reports a loss.
		/// </summary>
		void Restart() 
		{
			if(LevelManager.IsInLevel == false)
				DucklingManager.GameOverEvent();
			else
				LevelManager.LevelOver(false);
		}

		void OnTriggerExit2D(Collider2D col)
		{
			DucklingTagManager tag = col.GetComponent<DucklingTagManager>();
			if(tag == null)
				return;
			if(tag.tagType == Tags.Obstacle)
			{	
				transform.GetChild(0).GetComponent<SpriteRenderer>().color = PV.COLOR_1_1_1_1;
			}
			if(tag.tagType == Tags.ScoreCollider)
			{
				// Passing a BULLET or HORIZONTAL obstacle's score collider ends the ammo.
				if(col.GetComponent<DucklingObstacle>().mode == DifficultyMode.BULLET || col.GetComponent<DucklingObstacle>().mode == DifficultyMode.HORIZONTAL)
				{
					gotBullet = false;
				}
				if(!LevelManager.IsInLevel)
				{
					ScoreManager.UpdateScore();
				}
				else
				{
					// In levels, the counter shown on screen counts down, and ScoreManager still
					// updates.
					levelScore--;
					ScoreManager.UpdateScore();
					InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text = levelScore + "";
					// A dead, deactivated player can't win even if the counter hits zero. The
					// check also keeps StartCoroutine off an inactive object.
					if(levelScore == 0 && gameObject.activeSelf)
					{
						StartCoroutine(IE_LevelOver());
					}
				}
			}
		}

		/// <summary>
		/// Shows the celebration, waits on Wait.WAIT_FOR_TWO_SECOND, then reports the level as won.
		/// </summary>
		IEnumerator IE_LevelOver()
		{
			celebrationParticleObj.SetActive(true);
			yield return Wait.WAIT_FOR_TWO_SECOND;
			LevelManager.LevelOver(true);
		}

		/// <summary>
		/// Static fields starting at -1, so their values last for the whole process rather than one
		/// player instance.
		/// </summary>
		public static int lastPos = -1;
		public static int[] lastRange = new int[2]{-1, -1};

	}
}
