/*
 * Fades the land mesh's material from the colour bank's stair-movement colour to a chosen colour
 * over about half a second.
 */
namespace Dropple
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;


    public class DroppleLand : MonoBehaviour
    {
        //Mesh creation
        public MeshRenderer landMeshRenderer;
        public MeshFilter landMeshFilter;

        public void SetColorWithGlow(Color color)
        {
            StartCoroutine(_SettingColor(color));
        }

        IEnumerator _SettingColor(Color color)
        {

            float t = 0;

            while (t < 1)
            {
                t += Time.deltaTime / 0.5f;

                // Color.Lerp clamps t, so the last step, where t passes 1, ends exactly on the
                // target colour.
                landMeshRenderer.material.color = Color.Lerp(DroppleColorBank.Instance.stairMovementColor, color, t);
                yield return null;
            }
        }
    }
}
