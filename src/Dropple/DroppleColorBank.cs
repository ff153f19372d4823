/*
 * Supplies stair colors. In COLOR mode every call returns the same entry; in other modes each call
 * returns the next entry of stairFixedColor, wrapping to 0.
 */
using DG.Tweening;
using UnityEngine;

namespace Dropple
{
    //create color bank
    public class DroppleColorBank : MonoBehaviour
    {
        #region Static Variable

        public static DroppleColorBank Instance;


        #endregion Static Variable

        #region Variables

        public Color glowColor;
        public Color stairMovementColor;
        public Color[] stairFixedColor;

        public int index = 0;

        //first color
        int[] indexes = new int[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90 };

        #endregion Variables 

        void Awake()
        {
            //create instance
            if (Instance == null)
            {
                Instance = this;
            }
            
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
            {
                //first color in color mode
                index = (Random.Range(0, stairFixedColor.Length) % 10) * 10;
            }
            else
            {
                //first color in other mode
                index = indexes[Random.Range(0, indexes.Length)];
            }

        }

        public Color GetColor()
        {
            Color returnColor;

            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
            {
                //fixed color list
                returnColor = stairFixedColor[index];
            }
            else
            {
                //Changable
                returnColor = stairFixedColor[index];
                index += 1;
                if (index >= stairFixedColor.Length)
                {
                    index = 0;
                }
            }


            return (returnColor);
        }
    }
}
