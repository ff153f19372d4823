/*
 * A row of cells that rises into view, tracks the cells the player touches, and sinks away once
 * the player is past. Activate, run on the first enable and again after each Deactivate, drops
 * every cell to y offsetY and a coroutine raises them one by one to y 0; Deactivate sinks them to
 * y -20 and then hands the object back to QubelyPlatformManager. UpdatePlatform toggles the row by
 * screen height and deactivates it once passed, and the Check methods find the cell under the
 * player by name.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using Nail_It;
using ObjectPooling;

namespace Qubely
{

    public class QubelyPlatform : MonoBehaviour
    {
        public QubelyPlatformSet platformSet;

        public GameObject cellSet;

        /// <summary>
        /// Indexed in step with cells: cellMeshes[i] is recolored when cells[i] is a plain cell.
        /// </summary>
        public GameObject[] cells;

        public MeshRenderer[] cellMeshes;

        public GameObject[] rubies;

        /// <summary>
        /// isShown turns true when the rise coroutine finishes; isStep is cleared on disable and
        /// read by obstacles on this platform.
        /// </summary>
        public bool isShown;
        public bool isStep;

        /// <summary>
        /// True from Activate until Deactivate; it stops Activate from re-running and tells
        /// SetPosition whether it ended a rise or a sink.
        /// </summary>
        bool isToShow;

        /// <summary>
        /// Starting height for the rise; Deactivate always sinks to -20 instead.
        /// </summary>
        public float offsetY = -20.0f;
        float deltaTime;
        float cellDeltaTime;

        public Vector3 shownPosition;
        public Vector3 hiddenPosition;

        int currentIndex;
        int cellLength;

        /// <summary>
        /// OnEnable runs before Start, so on the first enable Activate has already set isToShow and
        /// this call does nothing.
        /// </summary>
        void Start()
        {
            Activate();
        }

        void OnEnable()
        {
            Activate();
        }

        void OnDisable()
        {
            isStep = false;
        }

        void Activate()
        {

            // Runs only after a Deactivate or on first use, so re-enabling a row hidden by
            // CheckToActive does not restart its rise.
            if (isToShow == false)
            {
                isShown = false;

                isToShow = true;

                hiddenPosition = PV.V_0_0_0;
                hiddenPosition.y = offsetY;

                shownPosition = PV.V_0_0_0;

                cellLength = cells.Length;

                for(int i = 0; i < cellLength; i++)
                {
                    // Without a platform manager the cells are neither lowered nor recolored,
                    // though the rise coroutine still starts.
                    if(QubelyPlatformManager.Instance != null)
                    {
                        hiddenPosition.x = cells[i].transform.localPosition.x;
                        cells[i].transform.localPosition = hiddenPosition;


                        // Only cells named "Cell" get the default material back; special cells
                        // keep their own.
                        if(cells[i].name == "Cell")
                        {
                            cellMeshes[i].sharedMaterial = QubelyPlatformManager.Instance.defaultMaterial;
                        }
                    }
                }

                StartCoroutine(SetPosition(shownPosition));
            }
        }

        public void Deactivate()
        {


            hiddenPosition = PV.V_0_0_0;
            hiddenPosition.y = -20.0f;

            isToShow = false;

            // Rows under the level-complete parent stay in place and are not handed back to the
            // manager.
            if (gameObject.transform.parent.name != "LEVEL_COMPLETE_PLATFORM")
            {
                StartCoroutine(SetPosition(hiddenPosition));
            }
        }



        public void UpdatePlatform()
        {
            CheckToActive();

            if (gameObject.activeSelf)
            {
                // Example: player at z 10, y 5 and row at z 8.5, y 1.5: 9 > 8.5 and 2 > 1.5, so a
                // shown row sinks; isToShow stops repeat calls while the sink runs.
                if (QubelyPlayer.Instance.playerTransform.position.z - 1
                    > gameObject.transform.position.z)
                {
                    if (QubelyPlayer.Instance.playerTransform.position.y - 3
                      > gameObject.transform.position.y && isToShow)
                    {

                        Deactivate();
                    }
                }
            }
        }


        /// <summary>
        /// Starts one 0.8 s linear tween per cell, each keeping its own x, yielding PV.W_P1 between
        /// starts so the cells move in a staggered wave; the outcome below runs once the last tween
        /// has started, not finished.
        /// </summary>
        IEnumerator SetPosition(Vector3 pos)
        {
            for (int i = 0; i < cellLength; i++)
            {
                Transform cellTransform = cells[i].transform;
                pos.x = cellTransform.localPosition.x;

                cellTransform.DOLocalMove(pos, 0.8f).SetEase(Ease.Linear);

                yield return PV.W_P1;
            }

            if (isToShow == false)
            {
                QubelyPlatformManager.Instance.DeactivatePlatform(platformSet, gameObject);
            }
            else
            {
                isShown = true;
            }
        }

        public void ChangeMaterial()
        {
            // Relies on cellLength, which is set in Activate.
            for(int i = 0; i < cellLength; i++)
            {
                Vector3 pos = cells[i].transform.position;

                // Marks only the first cell within 1 unit of the player's x, if it is a plain cell;
                // special cells keep their own material.
                if (Mathf.Abs(pos.x - QubelyPlayer.Instance.playerTransform.position.x) <= 1)
                {
                    if (cells[i].name == "Cell")
                    {
                        cellMeshes[i].sharedMaterial = QubelyPlatformManager.Instance.touchedMaterial;
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// Returns the boost component of a BoostCell within 1 unit of the player in x and z; a
        /// plain cell found first is marked touched and ends the search with null, and other cell
        /// names are skipped.
        /// </summary>
        public QubelyBoostPlayer CheckPlayerDrop()
        {
            for (int i = 0; i < cellLength; i++)
            {
                Vector3 pos = cells[i].transform.position;

                if (Mathf.Abs(pos.x - QubelyPlayer.Instance.playerTransform.position.x) <= 1)
                {
                    if (Mathf.Abs(cells[i].transform.position.z - QubelyPlayer.Instance.playerTransform.position.z) <= 1)
                    {
                        if (cells[i].name == "Cell")
                        {
                            // Skips the assignment when the cell already has the touched material.
                            if (cellMeshes[i].sharedMaterial != QubelyPlatformManager.Instance.touchedMaterial)
                            {
                                cellMeshes[i].sharedMaterial = QubelyPlatformManager.Instance.touchedMaterial;
                            }

                            return null;
                        }
                        if (cells[i].name == "BoostCell")
                        {
                            return cells[i].GetComponent<QubelyBoostPlayer>();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as CheckPlayerDrop, but returns a DirectionCell's changer instead of a
        /// boost.
        /// </summary>
        public QubelyPlayerDirectionChanger CheckPlayerDirection()
        {
            for (int i = 0; i < cellLength; i++)
            {
                Vector3 pos = cells[i].transform.position;

                if (Mathf.Abs(pos.x - QubelyPlayer.Instance.playerTransform.position.x) <= 1)
                {
                    if (Mathf.Abs(cells[i].transform.position.z - QubelyPlayer.Instance.playerTransform.position.z) <= 1)
                    {
                        if (cells[i].name == "Cell")
                        {
                            if (cellMeshes[i].sharedMaterial != QubelyPlatformManager.Instance.touchedMaterial)
                            {
                                cellMeshes[i].sharedMaterial = QubelyPlatformManager.Instance.touchedMaterial;
                            }

                            return null;
                        }
                        if (cells[i].name == "DirectionCell")
                        {
                            return cells[i].GetComponent<QubelyPlayerDirectionChanger>();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Hides the row once its screen y is within topMargin pixels of the top (50 in gameplay,
        /// 90 otherwise) and shows it again only while the player is below it. Example: on a
        /// 1920-pixel-high screen in gameplay, a row at screen y 1880 is hidden, since 1880 &gt;
        /// 1870.
        /// </summary>
        public void CheckToActive()
        {
            Vector3 screenPosition = QubelyCameraService.Instance.mainCamera.WorldToScreenPoint(gameObject.transform.position);

            int topMargin = 80;

            if (GlobalData.isInGamePlay)
            {
                topMargin = 50;
            }
            else
            {
                topMargin = 90;
            }

            if (screenPosition.y > Screen.height - topMargin)
            {
                // Disabling fires OnDisable, which clears isStep; re-enabling runs Activate, which
                // rises again only if Deactivate has run.
                gameObject.SetActive(false);
            }

            else
            {
                if (QubelyPlayer.Instance.playerTransform.position.y < gameObject.transform.position.y)
                {
                    gameObject.SetActive(true);
                }
            }
        }
    }

}
