using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds a button and label reference for an invite row.
/// </summary>
public class InvitefriendtoPlay : MonoBehaviour {
	public Button button;
	public Text name;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	

}
