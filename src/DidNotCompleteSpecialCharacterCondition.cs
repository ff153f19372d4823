/*
 * Holds two UI Text references, a title and a current status, for inspector assignment.
 */
using UnityEngine;
using UnityEngine.UI;

public class DidNotCompleteSpecialCharacterCondition : MonoBehaviour 
{
	public Text title;
	public Text currentStatus;
}
