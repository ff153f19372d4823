/*
 * Per-ball sensing and trigger handling. On each physics step a short downward ray decides whether
 * the ball stands on a stair and tells DroppleGamePlay to move the camera. Trigger contacts
 * collect rubies, end the run on spikes, or start the level-complete jump. DroppleBallManager
 * moves the balls; this class only reacts to where they are, through shared singletons, so a spike
 * hit by one ball hides all of them.
 */
using DG.Tweening;
using UnityEngine;

namespace Dropple
{
    public class DroppleBall : MonoBehaviour
    {
        #region Variables
    
        public BALL_POSITION ballPosition;
    
        public LayerMask layerMask;
    
        [Space()]
        public Transform ballTransform;
        public Rigidbody rb;
        public BoxCollider boxCollider;
    
        [Space()]
        public GameObject ballMesh;
    
        [HideInInspector] public bool isOnFloor = false;
        /// <summary>
        /// Once set, FixedUpdate stops probing and DroppleBallManager stops moving this ball.
        /// </summary>
        [HideInInspector] public bool isFallen = false;
        [HideInInspector] public bool deadBySpike = false;
        /// <summary>
        /// Added to the jump target so side-by-side balls land apart instead of on one point.
        /// </summary>
        [HideInInspector] public Vector3 offSetZ = PV.V_0_0_0;
    
        #endregion Variables

        /// <summary>
        /// Resets the static fast-fall flag, so each ball's Awake clears it for the whole group.
        /// Derives offSetZ from ballPosition: LEFT gives z = -0.25, RIGHT gives z = +0.25, and
        /// anything else gives zero.
        /// </summary>
        private void Awake()
        {
            DroppleBallManager.isFastFallBall = false;
            deadBySpike = false;
            offSetZ = PV.V_0_0_0;

            if (ballPosition == BALL_POSITION.LEFT)
            {
                offSetZ.z = -0.25f;
            }
            else if (ballPosition == BALL_POSITION.RIGHT)
            {
                offSetZ.z = +0.25f;
            }
        }

        #region Events
    
        private void FixedUpdate()
        {
            if (isFallen)
            {
                return;
            }
    
            RaycastHit hit;
    
            // Ray of length 0.4 straight down from the ball; a hit means the ball is standing on
            // something in layerMask.
            if (Physics.Raycast(ballTransform.position, PV.DOWN, out hit, 0.4f, layerMask))
            {
                // In FLIP the stair's up vector is compared with the hit normal, already in world
                // space, to tell a right-side-up stair from a flipped one.
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP)
                {
                    Vector3 stairUp = hit.collider.gameObject.transform.up;
                    Vector3 normalUp = hit.normal;
    
                    // Exact vector equality: any tilt or float difference between the normal and
                    // up counts as a flipped stair.
                    if (normalUp == stairUp)
                    {
                        if (isFallen == false)
                        {
                            DroppleGamePlay.Instance.MoveCamera(hit, true);
                            isOnFloor = true;
                        }
                    }
                    else
                    {
                        // A flipped stair forgets the last stair collider and passes false to
                        // MoveCamera, unlike a normal landing.
                        if (isFallen == false)
                        {
                            DroppleGamePlay.Instance.lastStairCollider = null;
                            DroppleGamePlay.Instance.MoveCamera(hit, false);
                            isOnFloor = true;
                        }
                    }
                }
                else
                {
                    if (isFallen == false)
                    {
                        DroppleGamePlay.Instance.MoveCamera(hit, true);
                        isOnFloor = true;
                    }
                }
            }
            else if (!GlobalData.isInTutorial)
            {
                isOnFloor = false;
                DroppleGamePlay.Instance.lastStairCollider = null;
            }
        }
    
        public void Squeze()
        {
            // Squash to 0.75 height in 0.05 s, then scale back to 1 over 0.3 s after a 0.2 s
            // delay.
            if (gameObject.activeSelf && ballMesh.transform != null)
            {
                ballMesh.transform.DOScale(PV.V_1_P75_1, 0.05f);
                ballMesh.transform.DOScale(PV.V_1_1_1, 0.3f).SetDelay(0.2f);
            }
        }
    
        private void OnTriggerEnter(Collider triggerInfo)
        {
            int triggerObjectLayer = triggerInfo.gameObject.layer;
    
            // Skipped during game over. Otherwise the ruby's parent is hidden, one unit of
            // currency is added, and an effect taken from ObjectPool is moved to the ruby and
            // played.
            if (triggerObjectLayer == DroppleLayers.RUBY)
            {
                DroppleRubyCollider ruby = triggerInfo.gameObject.GetComponent<DroppleRubyCollider>();
    
                if (ruby != null && !GlobalData.isInGameOver)
                {
                    ruby.transform.parent.gameObject.SetActive(false);
                    CurrencyManager.UpdateCurrency(1);
    
                    GameObject effect = ObjectPool.GetObject(
                        DroppleGamePlay.Instance.rubyEffectParticle,
                        DroppleGamePlay.Instance.rubyEffectsParent.transform,
                        DroppleGamePlay.Instance.rubyParticleList);
    
                    effect.SetActive(true);
                    effect.transform.position = ruby.transform.position;
                    effect.GetComponent<ParticleSystem>().Play();
                }
            }
    
            // Spikes kill only in SPIKE mode, outside the tutorial and while gameplay runs; one
            // hit hides every ball and plays the destroy effect at each.
            if (triggerObjectLayer == DroppleLayers.SPIKE &&
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIKE &&
                !GlobalData.isInTutorial &&
                GlobalData.isInGamePlay)
            {
                DroppleSpikeCollider spike = triggerInfo.gameObject.GetComponent<DroppleSpikeCollider>();
    
                if (spike != null)
                {
                    deadBySpike = true;
    
                    for (int ballCount = DroppleBallManager.Instance.balls.Length, k = 0; k < ballCount; k++)
                    {
                        DroppleBallManager.Instance.balls[k].gameObject.SetActive(false);
                        DroppleEffectManager.Instance.Play(DroppleEffectManager.Instance.destroyEffect,
                            DroppleBallManager.Instance.balls[k].ballTransform.position);
                    }
    
                    SoundManager.PlaySound(DroppleSoundClips.Instance.spikeSound);
    
                    // With GOD_MOD_ACTIVE the balls still vanish and the sound plays, but no game
                    // over is triggered.
                    if (!DroppleGamePlay.Instance.GOD_MOD_ACTIVE)
                    {
                        DroppleManage.Instance.DoGameOver();
                    }
                }
            }
    
            // Only in LEVEL gameplay. The collider is turned off so no more triggers fire, and its
            // transform makes five hops of power 0.25 over 2.5 s back to its local origin before
            // LevelOver(true, 2f) runs.
            if (triggerObjectLayer == DroppleLayers.LEVEL_COMPLETE && GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                DroppleLevelCompleteCollider levelComplete = triggerInfo.gameObject.GetComponent<DroppleLevelCompleteCollider>();
                DroppleBallManager.Instance.isLevelCompleted = true;
                levelComplete.PlayLevelCompleteParticle();
    
                boxCollider.enabled = false;
                boxCollider.transform.DOLocalJump(PV.V_0_0_0, 0.25f, 5, 2.5f, false)
                    .OnComplete(() => { LevelManager.LevelOver(true, 2f); });
            }
        }
    
        #endregion Events
    }

    
}
