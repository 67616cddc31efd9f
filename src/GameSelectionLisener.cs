/*
 * Hides the game selection object whenever playNow is invoked.
 */
using UnityEngine;

public class GameSelectionLisener : MonoBehaviour {

	public GameObject gameSelection;

	public void playNow()
	{
		gameSelection.SetActive (false);     
	}
}
