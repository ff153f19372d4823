/*
 * Drives the spike obstacles on a stair, each paired with a collider at the same index. Active or
 * ActiveTutorialSpikes sets a pattern code and switches every collider off. Update then turns the
 * chosen set back on each frame and grows its spikes toward a target scale. Deactive only changes
 * that target, so later frames shrink the spikes and finally hide them.
 */
namespace Dropple
{
    using DG.Tweening;
    using UnityEngine;

    public class DroppleObstacles : MonoBehaviour
    {
        public GameObject[] obstacles, colliders;
        bool isShowingRuby;
        /// <summary>
        /// Pattern code: 0 shows nothing, -1 is the tutorial two-side set, and other values go
        /// through the switches in Update.
        /// </summary>
        int NO_OF_OBSTACLES_TO_SHOW;
        int[] SPIKE_SET_MIDDLE = { 1 };
        int[] SPIKE_SET_TWO_SIDE = { 0, 2 };
        int[] SPIKE_SET_LEFT = { 0 };
        int[] SPIKE_SET_RIGHT = { 2 };
        float duration = 0.1f;






        Vector3 CURRENT_ZOOM_SCALE;

        void OnEnable()
        {
            isShowingRuby = true;
            NO_OF_OBSTACLES_TO_SHOW = 0;
        }

        public void Active(bool isShowingRuby)
        {
            NO_OF_OBSTACLES_TO_SHOW = 0;
            this.isShowingRuby = isShowingRuby;
            CURRENT_ZOOM_SCALE = PV.V_1_P75_1;


            // Random.Range with ints excludes its max, so the code is 1–6 without ruby and 1–5
            // with ruby; a code with no switch case, such as 1, shows no spikes.
            if (!isShowingRuby)
            {
                NO_OF_OBSTACLES_TO_SHOW = NoOfObstaclesToShow();
            }
            else
            {
                NO_OF_OBSTACLES_TO_SHOW = NoOfObstaclesToShowWithRuby();
            }

            //If the ball is in any obstacle, it will drop
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].SetActive(false);
            }
        }

        public void ActiveTutorialSpikes()
        {
            NO_OF_OBSTACLES_TO_SHOW = 0;
            CURRENT_ZOOM_SCALE = PV.V_1_P75_1;
            // -1 marks tutorial spikes, which Update shows only while not in gameplay or while in
            // the tutorial.
            NO_OF_OBSTACLES_TO_SHOW = -1;

            //If the ball is in any obstacle, it will drop
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].SetActive(false);
            }
        }


        int NoOfObstaclesToShowWithRuby()
        {
            return UnityEngine.Random.Range(1, 6);
        }


        int NoOfObstaclesToShow()
        {
            return UnityEngine.Random.Range(1, 7);
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInTutorial)
            {
                if (NO_OF_OBSTACLES_TO_SHOW == -1)
                {
                    ShowSpike(SPIKE_SET_TWO_SIDE);
                }
                return;
            }

            // Example: with ruby, a code of 3 shows only the left spike at index 0, while codes 1
            // and 5 show none.
            if (isShowingRuby && NO_OF_OBSTACLES_TO_SHOW != 0)      //with Ruby
            {
                switch (NO_OF_OBSTACLES_TO_SHOW)
                {
                    case 2:
                        ShowSpike(SPIKE_SET_TWO_SIDE);
                        break;
                    case 3:
                        ShowSpike(SPIKE_SET_LEFT);
                        break;
                    case 4:
                        ShowSpike(SPIKE_SET_RIGHT);
                        break;
                }
            }
            else if (!isShowingRuby && NO_OF_OBSTACLES_TO_SHOW != 0)  //without Ruby
            {
                switch (NO_OF_OBSTACLES_TO_SHOW)
                {
                    case 2:
                        ShowSpike(SPIKE_SET_MIDDLE);
                        break;
                    case 3:
                        ShowSpike(SPIKE_SET_TWO_SIDE);
                        break;
                    case 4:
                        ShowSpike(SPIKE_SET_LEFT);
                        break;
                    case 5:
                        ShowSpike(SPIKE_SET_RIGHT);
                        break;
                }
            }


        }


        void ShowSpike(int[] spikeSets)
        {
            for (int i = 0; i < spikeSets.Length; i++)
            {
                // Both arrays need an entry at every index in the set, up to index 2.
                GameObject obs = obstacles[spikeSets[i]];
                GameObject col = colliders[spikeSets[i]];

                col.SetActive(true);

                // A spike is hidden only once it has shrunk below 0.1 in y while the target is the
                // Deactive size; otherwise it stays visible while it scales.
                if (obs.transform.localScale.y < 0.1f && CURRENT_ZOOM_SCALE == PV.V_0_0_0)
                {
                    obs.SetActive(false);
                }
                else
                {
                    obs.SetActive(true);
                }

                // Each frame moves deltaTime/0.1 of the way, about 17% at 60 fps; Vector3.Lerp
                // clamps the factor, so a frame longer than 0.1 s snaps straight to the target.
                obs.transform.localScale = Vector3.Lerp(obs.transform.localScale,
                CURRENT_ZOOM_SCALE, Time.deltaTime / duration);
            }
        }


        public void Deactive()
        {
            CURRENT_ZOOM_SCALE = PV.V_0_0_0;
        }
    }
}
