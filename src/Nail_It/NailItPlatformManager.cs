/*
 * Keeps an ordered queue of rows where index 0 is the active front row, and cycles it: the front
 * row sinks, the others step forward, and it is placed behind the last row and appended. Start
 * marks the first row prime and producing, then after two frames tells every row to change
 * platform and places the pin end marker by the front row's direction. LifeUsed reverses and
 * triples the front row's speed and stops its production, and ResetAgain undoes this 0.6 seconds
 * later with a fresh pin count.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Nail_It {
    public class NailItPlatformManager : MonoBehaviour {

        /// <summary>
        /// Ordered rows; index 0 is the front (prime) row, and Swap rotates it to the end.
        /// </summary>
        public List<NailItHorizontalItemList> platforms;

        public static NailItPlatformManager Instance;
        [HideInInspector]
        public bool powerUpFound = false;
        [HideInInspector]
        public bool canMove = true;

        private void Awake() {
            Instance = this;
        }

        void Start() {
            platforms[0].isPrime = true;
            platforms[0].canProduce = true;

            StartCoroutine(Init());
        }

        /// <summary>
        /// Defers the first platform change and end-marker placement by two frames after Start.
        /// </summary>
        IEnumerator Init() {

            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            ChangePlatform();

            SetEndBorder();
        }

        public void SwitchPlatform() {

            StartCoroutine(Swap());
        }

        /// <summary>
        /// A relSpeed of -1 puts the end marker at local x -3.5; any other value puts it at 5.5.
        /// </summary>
        void SetEndBorder() {

            if (platforms[0].relSpeed == -1) {

                NailItPinManager.Instance.end.transform.localPosition = new Vector3(-3.5f, 0.0f, 0.0f);
            }

            else {

                NailItPinManager.Instance.end.transform.localPosition = new Vector3(5.5f, 0.0f, 0.0f);
            }


        }

        public void ChangePlatform() {

            for (int i = 0; i < platforms.Count; i++) {

                platforms[i].ChangePlatform();
            }
        }


        public IEnumerator ResetPowerup() {

            yield return new WaitForSeconds(8.0f);

            powerUpFound = false;
        }


        /// <summary>
        /// The front row sinks to y -4.5 over 0.25 s while the rest move over 0.15 s; after 0.25 s
        /// the front row is repositioned, reset, moved to the end, and the new index 0 becomes
        /// prime and producing.
        /// </summary>
        IEnumerator Swap() {

            platforms[0].transform.DOLocalMoveY(-4.5f, 0.25f);

            yield return new WaitForSeconds(0.0f);

            platforms[0].isPrime = false;

            for (int i = 1; i < platforms.Count; i++) {

                // Subtracting (-1.2, 0, 2) shifts each row +1.2 on x and -2 on z, into the slot of
                // the row ahead.
                platforms[i].transform.DOLocalMove(platforms[i].transform.localPosition - new Vector3(-1.2f, 0.0f, 2.0f), 0.15f);
            }

            yield return new WaitForSeconds(0.25f);

            // Places the old front row one slot behind the last row, the reverse of the step the
            // others just took.
            platforms[0].transform.localPosition = platforms[platforms.Count - 1].transform.localPosition
                + new Vector3(-1.2f, 0.0f, 2.0f);

            NailItHorizontalItemList oldFrontRow = platforms[0];

            oldFrontRow.ResetDir();

            platforms.RemoveAt(0);

            platforms.Add(oldFrontRow);

            platforms[0].isPrime = true;

            platforms[0].canProduce = true;

            SetEndBorder();
        }
        public void LifeUsed() {
            // Example: a speed of 2 becomes -6, and ResetAgain divides by -3 to return it to 2.
            platforms[0].moveSpeed *= -3;
            Debug.Log("platform name " + platforms[0].name);
            Debug.Log("move speed 1 " + platforms[0].moveSpeed);
            platforms[0].canProduce = false;

            Invoke("ResetAgain", 0.6f);
        }

        void ResetAgain() {
            platforms[0].canProduce = true;
            platforms[0].moveSpeed /= -3;
            Debug.Log("platform name " + platforms[0].name);
            Debug.Log("move speed 2 " + platforms[0].moveSpeed);
            // The integer Random.Range excludes its upper bound, so the row gets 1 to 3 pins, and
            // pinToCheck and pinHit restart for that count.
            platforms[0].noOfPin = Random.Range(1, 4);
            platforms[0].pinToCheck = platforms[0].noOfPin;
            platforms[0].pinHit = 0;
        }
    }
}
