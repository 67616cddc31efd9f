/*
 * Runs the settings panel. It restores and toggles a sound flag saved under the "sound"
 * PlayerPrefs key, using spriteimage[0] as the off icon and spriteimage[1] as the on icon. It also
 * logs the player out of Facebook and returns to the login panel.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;
using UnityEngine.Networking;


public class Setting : MonoBehaviour
{
    public GameObject settingPanel,  gameSelectionPanel, DialogueLoggedOut, fbLoginPanel;
    public Sprite[] spriteimage;
    public GameObject image;
    public bool sound;
    private int soundPref;
    public GameObject playAreaGameObject;

    //Show setting panel
    public void settingPanelActive()
    {
        settingPanel.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {

        // A missing key reads as 0, so a first run starts with sound off.
        int x = PlayerPrefs.GetInt("sound");
        
        sound = x == 1;
            if (x == 0)
            {
                image.GetComponent<Image>().sprite = spriteimage[0];

            }
            else
            {
                image.GetComponent<Image>().sprite = spriteimage[1];

            }
        }
    // Log out functionality
    public void logOut()
    {
        Facebook.Unity.FB.LogOut();
        settingPanel.SetActive(false);
        playAreaGameObject.SetActive(false);
        DialogueLoggedOut.SetActive(true);
        fbLoginPanel.SetActive(true);


    }

    public void soundOnOff()
    {
        if (sound)
        {
            sound = !sound;
            image.GetComponent<Image>().sprite=spriteimage[0];
            soundPref = 0;
        }
        else
        {
            sound = !sound;
            image.GetComponent<Image>().sprite = spriteimage[1];
            soundPref = 1;
        }
        // Saved as 1 for on and 0 for off, the same values Start reads back.
        PlayerPrefs.SetInt("sound", soundPref);
    }

    void Update()
    {
    }

}
