/*
 * Moves an obstacle along a circular arc around the player's origin and rebuilds its layout each
 * time it is reused. On each unpaused gameplay frame, Update advances the angle and may sway the
 * horizontal stretch of the arc. It then passes the angle to UpdateIt, which turns it into a local
 * position and Z rotation and may start a looping fade. The obstacle switches itself off once it
 * passes a height limit. RandomObs lays out the bars, the gap, the colour and the pickups for a
 * new pass, using SetCollectables to show one pickup or none. Successive obstacles build on one
 * another through state shared in DucklingPlayerMovement (counter, dir, lastPos, lastRange,
 * bulletNo, lastScoreForShield) and through the static obsIndex.
 */
using DG.Tweening;
using UnityEngine;

namespace Duckling
{
    /// <summary>
    /// Children are found by index, so their order in the hierarchy matters: 0 and 1 are the wide
    /// bars, each with a first child that can be hidden, and 3 and 4 are the narrow pieces placed
    /// beside the gap centre.
    /// </summary>
    public class DucklingObstacle : MonoBehaviour
    {
        /// <summary>
        /// Copied from the player when enabled and again in RandomObs, so the Inspector value only
        /// holds while no player instance exists.
        /// </summary>
        public DifficultyMode mode;
        /// <summary>
        /// Sets the mirroring and sign in UpdateIt, which height limit turns the obstacle off in
        /// Update, and whether RandomObs mirrors the chosen slot.
        /// </summary>
        public OBS_ROT      rot;
        public Vector3 origin;
        /// <summary>
        /// Angle is in degrees and grows by speed each frame; radius is the arc distance before
        /// offsetX and offsetY stretch it.
        /// </summary>
        public float   angle = 60f, radius = 10f, speed;
        public GameObject      star, ammo, shield, powerup;

        /// <summary>
        /// pos.z is never written, so the obstacle's local Z stays 0.
        /// </summary>
        private Vector3 pos;

        /// <summary>
        /// RandomObs resets only entries 0 to 4 to 1 and marks the chosen slot with 0; entry 5 is
        /// untouched here.
        /// </summary>
        public int[] posArray = new int[] { 1, 1, 1, 1, 1, 1 };

        public  float offsetX = 1f;
        /// <summary>
        /// offsetY is never changed, so only the horizontal axis sways; delay counts seconds since
        /// the last sway flip.
        /// </summary>
        private float offsetY = 1f, delay, waitTime = 0;
        public  int   offsetDir = 1;

        /// <summary>
        /// Static, so all obstacles share one colour cursor and each RandomObs call moves it on by
        /// one.
        /// </summary>
        private static int obsIndex = 0;

        /// <summary>
        /// Rolled afresh on each reuse; isBliping then stops the fade tweens from being started
        /// again on every frame.
        /// </summary>
        private bool canBlip;

        private bool isBliping;

        #region Private Methods

        void OnEnable()
        {
            // Without a player instance, the serialized mode is kept.
            if (DucklingPlayerMovement.Instance)
                mode = DucklingPlayerMovement.Instance.mode;
            if (mode == DifficultyMode.HORIZONTAL)
            {
                // The roll gives 0 to 29; the 15 values from 15 up give -1, so each direction has
                // an even chance.
                var swayRoll = Random.Range(0, 30);
                offsetDir = swayRoll >= 15 ? -1 : 1;
            }
            else
                offsetX = 1f;
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInPause)
                return;

            // Speed is added once per rendered frame, with no Time.deltaTime factor.
            angle += speed;

            // Level numbers start at 1, so the property index is CurrentLevelNumber - 1.
            if ((mode == DifficultyMode.HORIZONTAL && !LevelManager.IsInLevel) ||
                (LevelManager.IsInLevel && DucklingLevelController.instance.currentProperties[LevelManager.CurrentLevelNumber - 1].isMovingBar))
            {
                // The stretch changes by 0.002 a frame, so going from 0.96 to 1.04 takes 40
                // frames; after that it rests on the bound until the next flip.
                offsetX += 0.002f * offsetDir;
                if (ScoreManager.Score < 100)
                    offsetX = Mathf.Clamp(offsetX, 0.96f, 1.04f);
                else
                    offsetX = Mathf.Clamp(offsetX, 0.94f, 1.06f);

                delay    += Time.deltaTime;
                waitTime =  Random.Range(4, 8);
                // The direction flips every 4 seconds of play, whether or not the bound was
                // reached.
                if (delay > 4f)
                {
                    offsetDir *= -1;
                    delay     =  0f;
                }
            }

            UpdateIt(angle);
            if (rot == OBS_ROT.ACW || rot == OBS_ROT.CW)
            {
                Vector3 worldPosition = transform.position;
                // Forward rotations leave through the bottom and reverse ones through the top; the
                // object is moved far off screen before it is deactivated.
                if (worldPosition.y < -8f)
                {
                    transform.localPosition = new Vector3(1000, 1000, 0);
                    gameObject.SetActive(false);
                }
            }
            if (rot == OBS_ROT.REVERSE_ACW || rot == OBS_ROT.REVERSE_CW)
            {
                if (transform.position.y > 9f)
                {
                    transform.localPosition = new Vector3(1000, 1000, 0);
                    gameObject.SetActive(false);
                }
            }
        }

        public void UpdateIt(float angle)
        {
            
            // The fade needs an angle past 150 degrees, a score above 20 and a blip roll won in
            // RandomObs; outside levels it applies in every mode but BULLET.
            if (mode != DifficultyMode.BULLET && canBlip &&angle >150f && !isBliping && ScoreManager.Score >20 && !LevelManager.IsInLevel)
            {
                isBliping = true;
                for (int x = 0; x < 5; x++)
                {
                    // Each of the first five child sprites fades to alpha 0 over 0.5 s and back,
                    // looping with no end until RandomObs kills the tweens.
                    transform.GetChild(x).GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetEase(Ease.OutExpo).SetLoops(-1, LoopType.Yoyo);
                }
            }
            // Inside a level, the same fade also needs the current level's isVanish flag.
            if (mode != DifficultyMode.BULLET && canBlip && angle > 150f && !isBliping && ScoreManager.Score > 20 && LevelManager.IsInLevel&& DucklingLevelController.instance.currentProperties[LevelManager.CurrentLevelNumber - 1].isVanish)
            {
                isBliping = true;
                for (int x = 0; x < 5; x++)
                {
                    transform.GetChild(x).GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetEase(Ease.OutExpo).SetLoops(-1, LoopType.Yoyo);
                }
            }
            
            if (rot == OBS_ROT.CW)
            {
                // Cos is even and sin is odd, so this is the ACW point mirrored across origin.x.
                // With origin (0,0), radius 10, offsetX 1 and angle 60, this gives (-5, 8.66) with
                // a Z rotation of -60.
                pos.x = -DucklingPlayerMovement.Instance.origin.x - (Mathf.Cos(-angle * Mathf.Deg2Rad)) * radius * offsetX;
                pos.y = DucklingPlayerMovement.Instance.origin.y  - (Mathf.Sin(-angle * Mathf.Deg2Rad)) * radius * offsetY;
                transform.localEulerAngles = new Vector3(0f, 0f, -angle);
            }
            else if (rot == OBS_ROT.ACW)
            {
                // With origin (0,0), radius 10 and angle 60, this gives (5, 8.66) with a Z
                // rotation of 60, and offsetX 1.04 pushes x to 5.2.
                pos.x = DucklingPlayerMovement.Instance.origin.x + Mathf.Cos(angle * Mathf.Deg2Rad) * radius * offsetX;
                pos.y = DucklingPlayerMovement.Instance.origin.y + Mathf.Sin(angle * Mathf.Deg2Rad) * radius * offsetY;
                transform.localEulerAngles = new Vector3(0f, 0f, angle);
            }
            else if (rot == OBS_ROT.REVERSE_CW)
            {
                // The reverse kinds use the same arc as their forward kinds; they differ only in
                // the height test in Update.
                pos.x = -DucklingPlayerMovement.Instance.origin.x - (Mathf.Cos(-angle * Mathf.Deg2Rad)) * radius * offsetX;
                pos.y = DucklingPlayerMovement.Instance.origin.y  - (Mathf.Sin(-angle * Mathf.Deg2Rad)) * radius * offsetY;
                transform.localEulerAngles = new Vector3(0f, 0f, -angle);
            }
            else if (rot == OBS_ROT.REVERSE_ACW)
            {
                pos.x = DucklingPlayerMovement.Instance.origin.x + Mathf.Cos(angle * Mathf.Deg2Rad) * radius * offsetX;
                pos.y = DucklingPlayerMovement.Instance.origin.y + Mathf.Sin(angle * Mathf.Deg2Rad) * radius * offsetY;
                transform.localEulerAngles = new Vector3(0f, 0f, angle);
            }

            transform.localPosition = pos;
        }

        #endregion

        #region Helper Methods

        void SetCollectables()
        {
            // The chance is 13 in 30, or certain while bulletNo is 1, which always yields ammo.
            if (Random.Range(0, 30) < 13 || DucklingPlayerMovement.Instance.bulletNo == 1)
            {
                if (DucklingPlayerMovement.Instance.bulletNo == 1)
                {
                    ammo.SetActive(true);
                }
                else if (!DucklingPlayerMovement.Instance.gotShield)
                {
                    int pickupRoll = Random.Range(0, 50);
                    // A shield needs pickupRoll 41..49, which is 9 in 50. The score must also pass the
                    // next multiple of 30 above the last shield score. With a last score of 45,
                    // that means the score must be above 45 + (1+1)*30 = 105.
                    if (!LevelManager.IsInLevel && (pickupRoll > 40 && ScoreManager.Score > (DucklingPlayerMovement.Instance.lastScoreForShield + ((DucklingPlayerMovement.Instance.lastScoreForShield / 30) + 1) * 30) && !DucklingPlayerMovement.Instance.gotShield))
                    {
                        shield.SetActive(true);
                        DucklingPlayerMovement.Instance.lastScoreForShield = ScoreManager.Score;
                    }
                    else if (pickupRoll > 20 && !GlobalData.isInTutorial)
                    {
                        star.SetActive(true);
                    }
                }
                else if (Random.Range(0, 30) < 8 && !GlobalData.isInTutorial)
                {
                    star.SetActive(true);
                }
            }
        }

        public void RandomObs(Transform tr)
        {
            mode        = DucklingPlayerMovement.Instance.mode;
            canBlip     =  false;
            isBliping   = false;
            for (int x = 0; x < 5; x++)
            {
                // Stops the looping fades that UpdateIt started on this object's own children, so
                // a reused obstacle does not keep blinking.
                transform.GetChild(x).GetComponent<SpriteRenderer>().DOKill();
            }
            // The blip chance is 6 in 20, or 30 percent.
            canBlip   = Random.Range(0, 20) < 6 ? true : false;
            shield.SetActive(false);
            ammo.SetActive(false);
            powerup.SetActive(false);
            star.SetActive(false);

            for (int i = 0; i < 5; i++)
            {
                posArray[i] = 1;
                tr.GetChild(i).gameObject.SetActive(false);
                // A zero X scale hides a part until a later step in this method sets a real width.
                tr.GetChild(i).transform.localScale          = new Vector3(0f, 3f, 1f);
                tr.GetChild(i).gameObject.GetComponent<Collider2D>().isTrigger = true;
            }

            /*
             * setting colors of obstacles
             * while ensuring that no two same colored thingies come together.
             */
            obsIndex = (++obsIndex) % DucklingStoreSprites.Instance.obsColors.Length;

            for (int i = 0; i < 5; i++)
            {
                // Child 3 keeps its colour here and is only coloured in BULLET mode below.
                if (i == 3)
                    continue;
                tr.GetChild(i).GetComponent<SpriteRenderer>().color = DucklingStoreSprites.Instance.obsColors[obsIndex];
            }

            // Random.Range(1, 2) on ints returns 1, so the body runs once per call.
            for (int j = 0; j < Random.Range(1, 2); j++)
            {
                int slot = 0;
                slot = Random.Range(0, 5);
                if (DucklingPlayerMovement.lastPos != -1)
                {
                    for (int iterate = 0; iterate < 1000; iterate++)
                    {
                        // The new slot stays near the last one, since the int Range excludes max.
                        // With lastPos 3 it is 1 to 4; with lastPos 0 it is 0 or 1.
                        int min = DucklingPlayerMovement.lastPos - 2;
                        int max = DucklingPlayerMovement.lastPos + 2;

                        min = Mathf.Max(0, min);
                        max = Mathf.Min(5, max);
                        slot = Random.Range(min, max);
                        // Rolls again until the slot differs from the one stored in lastRange[0],
                        // which is then updated.
                        if (DucklingPlayerMovement.lastRange[0] == slot)
                            continue;
                        else
                        {
                            DucklingPlayerMovement.lastRange[0] = slot;
                            break;
                        }
                    }
                    DucklingPlayerMovement.lastPos = slot;
                }
                else
                {
                    DucklingPlayerMovement.lastPos = slot;
                }

                if (rot != OBS_ROT.CW)
                {
                    // Any rotation but CW mirrors the slot, so slot 1 becomes 3.
                    slot = (4 - slot);
                }
                if (posArray[slot] == 1)
                {
                    posArray[slot] = 0;
                }
            }
            // The step is 5 plus a float from 0 up to half the score, capped at 20. At score 10
            // that is 5 to 10, and at score 40 or more it is 5 to 25, in the direction of dir.
            DucklingPlayerMovement.Instance.counter += (5 + Random.Range(0, Mathf.Min(ScoreManager.Score * 0.5f, 20))) * DucklingPlayerMovement.Instance.dir;

            // Half the time a wide limit of 13 to 19 applies; a counter of 22 against a limit of
            // 15 is pulled back to 14 and dir is rolled again.
            if (Random.Range(0, 30) < 15)
            {
                int randomRange = Random.Range(13, 20);
                if (DucklingPlayerMovement.Instance.counter > randomRange)
                {
                    DucklingPlayerMovement.Instance.counter = randomRange - 1;
                    DucklingPlayerMovement.Instance.dir     = Random.Range(0, 20) >= 10 ? 1 : -1;
                }
                else if (DucklingPlayerMovement.Instance.counter < -19f)
                {
                    DucklingPlayerMovement.Instance.counter = -(randomRange - 1);
                    DucklingPlayerMovement.Instance.dir     = Random.Range(0, 20) >= 10 ? 1 : -1;
                }
            }
            else
            {
                // Otherwise a narrow limit applies: with randomRange 7, a counter above 12 becomes
                // 11 and one below -12 becomes -11.
                int randomRange = Random.Range(5, 10);
                if (DucklingPlayerMovement.Instance.counter > 19 - randomRange)
                {
                    DucklingPlayerMovement.Instance.counter = 18 - randomRange;
                    DucklingPlayerMovement.Instance.dir     = Random.Range(0, 20) >= 10 ? 1 : -1;
                }
                else if (DucklingPlayerMovement.Instance.counter < -19 + randomRange)
                {
                    DucklingPlayerMovement.Instance.counter = -18 + randomRange;
                    DucklingPlayerMovement.Instance.dir     = Random.Range(0, 20) >= 10 ? 1 : -1;
                }
            }

            
            // The bars' first children show by default; BULLET mode hides them again after the
            // first bullet obstacle.
            tr.GetChild(0).GetChild(0).gameObject.SetActive(true);
            tr.GetChild(1).GetChild(0).gameObject.SetActive(true);
            if (mode == DifficultyMode.BULLET)
            {
                // When bulletNo reaches 1, only the bars show and SetCollectables gives ammo;
                // every later obstacle also shows children 3 and 4.
                DucklingPlayerMovement.Instance.bulletNo++;
                if (DucklingPlayerMovement.Instance.bulletNo != 1)
                {
                    tr.GetChild(4).gameObject.SetActive(true);
                    tr.GetChild(3).gameObject.SetActive(true);
                    tr.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    tr.GetChild(1).GetChild(0).gameObject.SetActive(false);                  
                }
                tr.GetChild(4).GetComponent<SpriteRenderer>().color = DucklingStoreSprites.Instance.obsColors[obsIndex];
                tr.GetChild(3).GetComponent<SpriteRenderer>().color = DucklingStoreSprites.Instance.obsColors[obsIndex];
            }

            if (rot == OBS_ROT.ACW)
            {
                tr.GetChild(0).gameObject.SetActive(true);
                tr.GetChild(1).gameObject.SetActive(true);
                tr.GetChild(0).localScale = new Vector3(9f, 3f, 1f);
                tr.GetChild(1).localScale = new Vector3(9f, 3f, 1f);

                // Half the distance between the bars shrinks with score to a floor of 0.7, which
                // is reached at score 60. At score 20 it is 0.9, or 1.26 after the BULLET
                // widening.
                float offset = Mathf.Max(0.7f, 1f - ScoreManager.Score*0.005f);

                if (mode == DifficultyMode.BULLET && DucklingPlayerMovement.Instance.bulletNo != 1)
                    offset *= 1.4f;

                // counter * 0.1 is the gap centre, so a counter of 14 centres the gap at x 1.4.
                tr.GetChild(0).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) + offset, 0, 0);
                tr.GetChild(1).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) - offset, 0, 0);

                tr.GetChild(4).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) - 0.3f, 0, 0);
                tr.GetChild(3).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) + 0.3f, 0, 0);

                tr.GetChild(4).localScale    = new Vector3(1f, 1.03f, 1);
                tr.GetChild(3).localScale    = new Vector3(1f, 1.03f, 1);
                // Pickups are chosen before they are placed; the placement below also runs for
                // hidden pickups.
                SetCollectables();
                star.transform.localScale    = new Vector3(0.2f, 0.2f, 1f);
                // The star sits above the gap centre, within offset/2 of it horizontally and 0.5
                // to 1.4 higher.
                star.transform.localPosition = (tr.GetChild(0).localPosition + tr.GetChild(1).localPosition) / 2f - new Vector3(Random.Range(0f, offset) - offset * 0.5f, -Random.Range(0.5f, 1.4f), 0f);
                ammo.transform.localPosition = new Vector3(DucklingPlayerMovement.Instance.counter * 0.1f, 1f, 0f);
                ammo.transform.localScale    = new Vector3(0.6f, 0.6f, 1f);
                shield.transform.localPosition    = new Vector3(DucklingPlayerMovement.Instance.counter * 0.1f, 0.8f, 0f);
                shield.transform.localScale       = star.transform.localScale;
                // The powerup is only hidden in this class, but it is still given the shield's
                // spot and scale.
                powerup.transform.localPosition   = shield.transform.localPosition;
                powerup.transform.localScale      = shield.transform.localScale;
            }
            else
            {
                tr.GetChild(0).gameObject.SetActive(true);
                tr.GetChild(1).gameObject.SetActive(true);
                tr.GetChild(0).localScale = new Vector3(9f, 3f, 1f);
                tr.GetChild(1).localScale = new Vector3(9f, 3f, 1f);

                // On the other rotations the distance shrinks twice as fast and reaches 0.7 at
                // score 30; at score 20 it is 0.8.
                float offset = Mathf.Max(0.7f, 1f - ScoreManager.Score*0.01f);

                if (mode == DifficultyMode.BULLET && DucklingPlayerMovement.Instance.bulletNo != 1)
                    offset *= 1.4f;

                tr.GetChild(0).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) + offset, 0, 0);
                tr.GetChild(1).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) - offset, 0, 0);

                tr.GetChild(4).localScale    = new Vector3(1f, 1.03f, 1);
                tr.GetChild(3).localScale    = new Vector3(1f, 1.03f, 1);
                tr.GetChild(4).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) - 0.3f, 0, 0);
                tr.GetChild(3).localPosition = new Vector3((DucklingPlayerMovement.Instance.counter * 0.1f) + 0.3f, 0, 0);
                SetCollectables();
                star.transform.localScale         = new Vector3(0.2f, 0.2f, 1f);
                // The pickups are placed in the same way as in the ACW branch, around the shifted
                // gap centre.
                star.transform.localPosition      = (tr.GetChild(0).localPosition + tr.GetChild(1).localPosition) / 2f - new Vector3(Random.Range(0f, offset) - offset * 0.5f, -Random.Range(0.5f, 1.4f), 0f);
                ammo.transform.localPosition      = new Vector3(DucklingPlayerMovement.Instance.counter * 0.1f, 1f, 0f);
                ammo.transform.localScale         = new Vector3(0.6f, 0.6f, 1f);
                shield.transform.localPosition    = new Vector3(DucklingPlayerMovement.Instance.counter * 0.1f, 0.8f, 0f);
                shield.transform.localScale       = star.transform.localScale;
                powerup.transform.localPosition   = shield.transform.localPosition;
                powerup.transform.localScale      = shield.transform.localScale;
            }

        }

        #endregion
    }
}
