/*
 * Controls one slot of a row: ChangePlatform shows only the child of crossyPlatform at the given
 * index and tints the hidden broken sprite with the matching particle color, while ResetItem hides
 * the pin, TNT, life, star and powerup items and returns them to the local positions recorded in
 * Start.
 */
using UnityEngine;

namespace Nail_It {
    public class NailItSinglePlatform : MonoBehaviour {


        public GameObject pin;
        public GameObject tnt;
        public GameObject life;
        public GameObject star;
        public GameObject powerup;


        public Transform crossyPlatform;

        public SpriteRenderer broken;

        private Vector3 pinPos;
        private Vector3 tntPos;
        private Vector3 lifePos;
        private Vector3 starPos;
        private Vector3 powerupPos;


        void Start() {

            pinPos = pin.transform.localPosition;
            tntPos = tnt.transform.localPosition;
            lifePos = life.transform.localPosition;
            starPos = star.transform.localPosition;
            powerupPos = powerup.transform.localPosition;
        }

        /// <summary>
        /// index must be valid for both particleColor and crossyPlatform's children; every child is
        /// hidden first so exactly one stays active.
        /// </summary>
        public void ChangePlatform(int index) {

            broken.gameObject.SetActive(false);

            broken.color = NailItPinManager.Instance.particleColor[index];

            for (int i = 0; i < crossyPlatform.childCount; i++) {

                crossyPlatform.GetChild(i).gameObject.SetActive(false);
            }

            crossyPlatform.GetChild(index).gameObject.SetActive(true);
        }

        public void ResetItem() {

            pin.transform.localPosition = pinPos;
            pin.SetActive(false);
            // Turns the pin's BoxCollider back on in case it was disabled while the slot was in
            // use.
            pin.GetComponent<BoxCollider>().enabled = true;
            tnt.SetActive(false);
            star.SetActive(false);
            life.SetActive(false);
            powerup.SetActive(false);

            broken.gameObject.SetActive(false);

            tnt.transform.localPosition = tntPos;
            life.transform.localPosition = lifePos;
            star.transform.localPosition = starPos;
            powerup.transform.localPosition = powerupPos;
        }
    }
}
