using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Row of the invite and leaderboard lists: friend picture, friend name and invite button.
/// </summary>
public class SampleButtonScript : MonoBehaviour {
	public Image face;
	public Text name;
	public Button inviteButton;
}
