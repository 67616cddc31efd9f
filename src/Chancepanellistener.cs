/*
 * Hides the assigned chance panel whenever chall is invoked.
 */
using UnityEngine;

public class Chancepanellistener : MonoBehaviour {

	public GameObject chanceGameObject;

	public void chall()
	{
		chanceGameObject.SetActive (false);
	}
}
