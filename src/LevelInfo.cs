/*
 * A serializable pair naming one level by difficulty type and number.
 */
using System;
using UnityEngine;


[Serializable]
public class LevelInfo {
	public int levelNumber;
	public LevelType levelType;
}
