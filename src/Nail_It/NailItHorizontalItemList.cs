using UnityEngine;

namespace Nail_It
{
    /// <summary>
    /// One SHUFFLE row of NailItSinglePlatform slots. The front row (isPrime) shows noOfPin pins on
    /// its leading slots when it starts producing and slides them sideways (relSpeed is the
    /// direction) toward the end border; striking pinToCheck of them switches to the next row.
    /// </summary>
    public class NailItHorizontalItemList : MonoBehaviour
    {
        [HideInInspector]
        public bool isPrime, canProduce;
        public int relSpeed = 1;
        public float moveSpeed = 2f;
        public int noOfPin = 1, pinToCheck = 1;
        [HideInInspector]
        public int pinHit;
        /// <summary>
        /// The row starts this far from the hammer's x (startCentre), on the side it comes from.
        /// </summary>
        public float startCentre = 1f, startOffset = 3.5f, slotGap = 1.2f;
        bool producing;

        NailItSinglePlatform[] Slots
        {
            get { return GetComponentsInChildren<NailItSinglePlatform>(true); }
        }

        void Update()
        {
            if (!isPrime || !NailItGameModeManager.IsFinalMode(FinalGameMode.SHUFFLE))
                return;
            if (canProduce != producing)
            {
                producing = canProduce;
                if (producing)
                {
                    Produce();
                }
            }
            if (NailItPlatformManager.Instance.canMove && NailItPinManager.Instance.isToMove && GlobalData.isInGamePlay && !GlobalData.isInPause)
            {
                transform.localPosition += new Vector3(moveSpeed * relSpeed * Time.deltaTime, 0f, 0f);
            }
        }

        /// <summary>
        /// Pins on the first noOfPin slots, the first one leading, the row on its start side.
        /// </summary>
        void Produce()
        {
            NailItSinglePlatform[] slots = Slots;
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].ResetItem();
                slots[i].transform.localPosition = new Vector3(-relSpeed * slotGap * i, 0f, 0f);
                slots[i].pin.SetActive(i < noOfPin);
            }
            transform.localPosition = new Vector3(startCentre - relSpeed * startOffset, transform.localPosition.y, transform.localPosition.z);
        }

        public void PinHit()
        {
            pinHit++;
            if (pinHit >= pinToCheck)
            {
                NailItPlatformManager.Instance.SwitchPlatform();
            }
        }

        public void ChangePlatform()
        {
            foreach (NailItSinglePlatform slot in Slots)
            {
                slot.ChangePlatform(PlayerPrefs.GetInt("CURRENT_PLATFORM"));
            }
        }

        /// <summary>
        /// Called as the row goes to the back: a new direction and pin count, the slots cleared.
        /// </summary>
        public void ResetDir()
        {
            relSpeed = Random.Range(0, 2) == 0 ? -1 : 1;
            foreach (NailItSinglePlatform slot in Slots)
            {
                slot.ResetItem();
            }
            noOfPin = Random.Range(1, 4);
            pinToCheck = noOfPin;
            pinHit = 0;
            canProduce = false;
            producing = false;
        }
    }
}
