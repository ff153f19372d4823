/*
 * Names three kinds of back button: Back, Home and Custom.
 */
using UnityEngine;

public enum BACK_BUTTON_TYPE
{
	Back,
	Home,
	Custom
}
