/*
 * Serializable color pair for the circle and spikes of one theme.
 */
using System;
using UnityEngine;
 
namespace ThreeSixty
{
    [Serializable]
    public class Theme
    {
        public Color circleColor;
        public Color spikeColor;
    }
}
