/*
 * A falling fragment: CreateRubble places and scales it in local space and turns on gravity so its
 * Rigidbody drops. SetColorWithGlow fades its material colour over half a second.
 */
namespace Dropple
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class DroppleRubble : MonoBehaviour
    {
        //Mesh creation
        public MeshRenderer meshRenderer;
        public MeshFilter meshFilter;
        public Rigidbody rb;

        public void CreateRubble(Vector3 pos, Vector3 scale)
        {
            transform.localPosition = pos;
            transform.localScale = scale;

            rb.useGravity = true;
        }

        public void SetColorWithGlow(Color color)
        {
            StartCoroutine(_SettingRubbleColor(color));
        }

        IEnumerator _SettingRubbleColor(Color color)
        {
            float t = 0;

            while (t < 1)
            {
                // t grows by deltaTime/0.5, about 0.033 per frame at 60 fps; Color.Lerp clamps it,
                // so the last step reaches the exact colour.
                t += Time.deltaTime / 0.5f;
                meshRenderer.material.color = Color.Lerp(DroppleColorBank.Instance.stairMovementColor, color, t);
                yield return null;
            }
        }
    }
}
