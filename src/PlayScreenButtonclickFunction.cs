/*
 * Toggles a private coin amount between 100 and 200: plusCoins doubles it once, minusCoins halves
 * it back, and repeated presses change nothing.
 */
using UnityEngine;

public class PlayScreenButtonclickFunction : MonoBehaviour {
	private bool isPlusEnable;
	private bool issideShow;
	private int coins=100;
	public void onTaskCompleteListener(string jsonObject,string flag)
	{
		
		
	}

	public void minusCoins(){
		
		if (isPlusEnable) {
			coins = coins / 2;
			isPlusEnable = false;
		}
	
}
	public void plusCoins()
	{
		if(!isPlusEnable){
			coins=coins*2;
			isPlusEnable=true;
		}
		
	}
}
