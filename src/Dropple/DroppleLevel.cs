/*
 * Serializable level data pairing a game mode with a target score.
 */
using System;
using UnityEngine;

namespace Dropple
{
    [Serializable]
    public class DroppleLevel
    {
        public GameMode droppleGameMode;
        public TargetScore targetScore;
    }
}
