/*
 * Picks a session color index in Awake, then in Start sets the ground's children wobbling and
 * rotating forever with DOTween and tints every ground sprite. CircleObject reads the static
 * objIndex to color its line and point. SetTop and SetDown lift this canvas and its child sprites
 * above or below other drawing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SwingDwing
{
    public class CanvasBG : MonoBehaviour {

        public static CanvasBG Instance;
        public GameObject ground;
        public Image bg;

        public Color[] objColor;

        public static int objIndex;

        void Awake()
        {
            Instance = this;

            // Integer Range excludes the top value, so the index is 0 to 5. objColor here, and
            // lineColor and pointColor in CircleObject, need at least six entries.
            objIndex = UnityEngine.Random.Range(0, 6);
        }

        public void SetTop()
        {
            // Child SpriteRenderers carry their own sorting order, so each is set to match the
            // canvas.
            GetComponent<Canvas>().sortingOrder = 100;
            SpriteRenderer[] allSprite = GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in allSprite)
            {
                sprite.sortingOrder = 100;
            }
        }

        public void SetDown()
        {
            GetComponent<Canvas>().sortingOrder = -100;
            SpriteRenderer[] allSprite = GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer sprite in allSprite)
            {
                sprite.sortingOrder = -100;
            }
        }

        // Use this for initialization
        void Start ()
        {
            for (int i = 0; i < ground.transform.childCount; i++)
            {
                float scaleDuration = Random.Range(1, 1.2f);
                if (i != 1)
                {
                    // Child 1 keeps its scale and only rotates.
                    ground.transform.GetChild(i).DOScaleY(1.05f, scaleDuration).SetLoops(-1, LoopType.Yoyo);
                    ground.transform.GetChild(i).DOScaleX(1.05f, scaleDuration).SetDelay(Random.Range(0.3f, 0.8f)).SetLoops(-1, LoopType.Yoyo);
                }
                int tiltDirection = (Random.Range(0, 10) >= 5) ? -1 : 1;
                // Integer Range(8,10) gives 8 or 9, so each child swings 8 or 9 degrees clockwise
                // from its current rotation and back.
                ground.transform.GetChild(i).DORotate(new Vector3(0, 0, -Random.Range(8,10)), Random.Range(3f, 4f), RotateMode.LocalAxisAdd).SetDelay(Random.Range(0.3f, 0.8f)).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
            }

            foreach(SpriteRenderer spr in ground.GetComponentsInChildren<SpriteRenderer>())
            {
                spr.color = objColor[objIndex];
            }
        }
    }
}
