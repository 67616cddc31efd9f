/*
 * Keeps three UI images showing the same guest avatar. Start shows the first sprite, and
 * imageSelected switches all three to the chosen index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuestImageSelection : MonoBehaviour {
	
	public Sprite[] spriteImages;
	public GameObject image;
	public GameObject imageInGame;
	public GameObject profilePic;
	// Use this for initialization
	void Start () {
		image.GetComponent<Image> ().sprite = spriteImages [0];
		imageInGame.GetComponent<Image> ().sprite = spriteImages [0];
		profilePic.GetComponent<Image> ().sprite = spriteImages [0];

	}

	public void imageSelected(int index)
	{
		// An index outside spriteImages throws here, before any image changes.
		image.GetComponent<Image> ().sprite = spriteImages [index];
		imageInGame.GetComponent<Image> ().sprite = spriteImages [index];
		profilePic.GetComponent<Image> ().sprite = spriteImages [index];
	}

}
