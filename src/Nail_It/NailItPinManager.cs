using System.Collections.Generic;
using UnityEngine;

namespace Nail_It
{
    /// <summary>
    /// The pin board: its transform carries the pooled items, which it spawns at spawnX and slides
    /// toward the end trigger while producing. It offers a life once the score reaches
    /// scoreToGetLife, counts TIME mode down and hides VANISH pins until SetAllFixed. SHUFFLE rows
    /// move themselves (NailItHorizontalItemList).
    /// </summary>
    public class NailItPinManager : MonoBehaviour
    {
        public static NailItPinManager Instance;
        /// <summary>
        /// The board layout: MIX and SHUFFLE have their own, every other mode is the TIMER conveyor.
        /// </summary>
        public static FinalGameMode gPlayMode;
        /// <summary>
        /// The speed a tap restores after the tutorial stopped the pins.
        /// </summary>
        public static float CURRENT_MOVE_SPEED;

        [HideInInspector]
        public bool canProduce, isToMove, doNotDie, lifeFound, noLife, levelComplete;
        [HideInInspector]
        public float relSpeed = 1f;
        public float moveSpeed = 2f;
        /// <summary>
        /// Seconds left in TIME mode; each point adds one (NailItScoreHandler).
        /// </summary>
        public float timeRemain = 10f;
        [HideInInspector]
        public int fromRevival, currentPins, lastScore;
        public int scoreToGetLife = 20;
        [HideInInspector]
        public COLOR_MODE_PIN colorPin;
        public Color[] particleColor;
        public GameObject starParticle, lifeParticle, pwParticle, bombExplosion, end;
        public List<GameObject> pinList = new List<GameObject>(), bottleList = new List<GameObject>(), bulbList = new List<GameObject>(),
            holeList = new List<GameObject>(), spikesList = new List<GameObject>(), starList = new List<GameObject>(),
            pwList = new List<GameObject>(), lifeList = new List<GameObject>();

        /// <summary>
        /// Items enter at spawnX and leave past leaveX; VANISH pins disappear past vanishX.
        /// </summary>
        public float spawnX = -6f, leaveX = 8f, vanishX = -1f;
        /// <summary>
        /// Distance between two spawned items.
        /// </summary>
        public float minGap = 1.5f, maxGap = 2.5f;
        /// <summary>
        /// After two items, one spawn in this many is a spike, a star or a power-up.
        /// </summary>
        public int specialChance = 4;
        float delayTime;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Starts producing in the current mode, with the colour to strike in COLOR mode.
        /// </summary>
        public void Play()
        {
            FinalGameMode mode = NailItGameModeManager.GetFinalMode();
            gPlayMode = mode == FinalGameMode.MIX || mode == FinalGameMode.SHUFFLE ? mode : FinalGameMode.TIMER;
            CURRENT_MOVE_SPEED = moveSpeed;
            colorPin = (COLOR_MODE_PIN)Random.Range(0, 4);
            canProduce = true;
            isToMove = true;
            ResetDelayTime();
        }

        void Update()
        {
            if (!isToMove || !GlobalData.isInGamePlay || GlobalData.isInPause || !NailItManager.Instance.hasStarted || gPlayMode == FinalGameMode.SHUFFLE)
                return;
            float step = moveSpeed * relSpeed * Time.deltaTime;
            foreach (List<GameObject> list in new[] { pinList, bottleList, bulbList, spikesList, starList, pwList, lifeList })
            {
                Move(list, step);
            }
            if (!canProduce)
                return;
            if (NailItGameModeManager.IsFinalMode(FinalGameMode.TIME))
            {
                timeRemain -= Time.deltaTime;
                if (timeRemain <= 0f)
                {
                    TimeOver();
                    return;
                }
            }
            delayTime -= step;
            if (delayTime <= 0f)
            {
                Spawn();
                delayTime = Random.Range(minGap, maxGap);
            }
        }

        void Move(List<GameObject> list, float step)
        {
            foreach (GameObject obj in list)
            {
                if (!obj.activeSelf)
                    continue;
                obj.transform.localPosition += new Vector3(step, 0f, 0f);
                if (obj.transform.localPosition.x > leaveX)
                {
                    obj.SetActive(false);
                }
                // An unstruck VANISH pin goes out of sight on its way to the hammer.
                else if (list == pinList && obj.transform.localPosition.x > vanishX && NailItGameModeManager.IsFinalMode(FinalGameMode.VANISH) && obj.GetComponent<Collider>().enabled)
                {
                    obj.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }

        /// <summary>
        /// A due life first (one at a time), else now and then a special, else the mode's item.
        /// </summary>
        void Spawn()
        {
            GameObject item;
            if (!noLife && !lifeFound && ScoreManager.Score >= scoreToGetLife && !GlobalData.isInTutorial)
            {
                item = Take(lifeList);
                noLife = true;
            }
            else if (currentPins >= 2 && Random.Range(0, specialChance) == 0)
            {
                int kind = Random.Range(0, 3);
                item = Take(kind == 0 ? spikesList : kind == 1 ? starList : pwList);
                currentPins = 0;
            }
            else
            {
                item = Take(ItemList());
                currentPins++;
                if (item != null && NailItGameModeManager.IsFinalMode(FinalGameMode.COLOR))
                {
                    item.name = ((COLOR_MODE_PIN)Random.Range(0, 4)).ToString();
                }
            }
            if (item == null)
                return;
            item.transform.localPosition = new Vector3(spawnX, 0f, 0f);
            item.GetComponent<Collider>().enabled = true;
            if (item.GetComponent<MeshRenderer>() != null)
            {
                item.GetComponent<MeshRenderer>().enabled = true;
            }
            if (item.transform.childCount > 0)
            {
                item.transform.GetChild(0).gameObject.SetActive(true);
            }
            // A bottle or a bulb comes whole: the broken part (child 1) is hidden.
            if (item.transform.childCount > 1)
            {
                item.transform.GetChild(1).gameObject.SetActive(false);
                item.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            }
            item.SetActive(true);
        }

        List<GameObject> ItemList()
        {
            if (NailItGameModeManager.IsFinalMode(FinalGameMode.MIX))
            {
                int kind = Random.Range(0, 3);
                return kind == 0 ? pinList : kind == 1 ? bottleList : bulbList;
            }
            switch (NailItGameModeManager.GetGameMode())
            {
                case GameModeNailIt.BOTTLE: return bottleList;
                case GameModeNailIt.BULB: return bulbList;
                default: return pinList;
            }
        }

        static GameObject Take(List<GameObject> list)
        {
            return list.Find(obj => !obj.activeSelf);
        }

        void TimeOver()
        {
            canProduce = false;
            isToMove = false;
            SoundManager.PlaySound(NailItSoundClips.Instance.timeOver);
            NailItManager.GameOverEvent();
        }

        /// <summary>
        /// The next item comes at once.
        /// </summary>
        public void ResetDelayTime()
        {
            delayTime = 0f;
        }

        /// <summary>
        /// Shows every VANISH pin again.
        /// </summary>
        public void SetAllFixed()
        {
            foreach (GameObject obj in pinList)
            {
                obj.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }
}
