/*
 * Switches the learning panel between its basic and variation sections; opening the panel always
 * starts on basic, and any k other than 0 selects variation.
 */
using UnityEngine;

public class Learn : MonoBehaviour {
	public GameObject LearnPanel;
	public GameObject basicGame;
	public GameObject variationGame;
	public void LearnGamePanelActive (){
		LearnPanel.SetActive (true);
		basicGame.SetActive (true);
		variationGame.SetActive (false);
	}
	public void learnGame(int k){
		if (k == 0) {
			basicGame.SetActive (true);
			variationGame.SetActive (false);
		} else {
			basicGame.SetActive (false);
			variationGame.SetActive (true);
		}
	}
}
