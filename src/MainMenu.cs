/*
 * Runs the main menu. On start it binds to the HUD camera, asks the game manager to load its menu
 * handler, writes default PlayerPrefs on first launch, applies the sound setting and shows the
 * stored high score. Buttons start play, toggle sound or open the leaderboard. The first Escape
 * press sends a quit request through UnityInteractor, and any later press quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{    
    /// <summary>
    /// Counts Escape presses. Nothing resets it, so every Escape after the first quits the
    /// application.
    /// </summary>
    int iQuit = 0;
    public GameObject _goHighScore;
    public GameObject _goSoundOn;
    public GameObject _goSoundOff;
	// Use this for initialization
	void Start ()
    {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        GameObject.Find("GameManager").GetComponent<GameManager>().LoadMainMenuHandler();
        if(PlayerPrefs.GetInt("FirstTime") != 1) // First Time is keyword for player pref, if its value is 1(true).
        {
            PlayerPrefs.SetInt("FirstTime",1);
            PlayerPrefs.SetInt("HighScore",0);
            PlayerPrefs.SetInt("Sound",1);
            PlayerPrefs.SetInt("CurrentJetNo", 0);
            PlayerPrefs.SetInt("CurrentScenarioNo", 0);
            PlayerPrefs.SetInt("RateCount",0);
        }
        SetSound();
        _goHighScore.GetComponent<Text>().text = "Score: " + PlayerPrefs.GetInt("HighScore") + " pts";
        // This does not override a muted setting: PlayBackground stops the track whenever Sound is
        // not 1.
        SoundHandler.Instance.PlayBackground(0);
    }

    public void OnBtnClicked(GameObject goButton)
    {
        string strBtnName = goButton.name;
        Debug.Log("===Button Clicked Name == " + strBtnName);
        if(strBtnName == "PlayBtn")
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadGameplayHandler();
            UIHandler.ShowScreen("GameplayHUD");
        }
        else if(strBtnName == "SoundOn")
        {
            PlayerPrefs.SetInt("Sound",0);
            SetSound();
        }
        else if(strBtnName == "SoundOff")
        {
            PlayerPrefs.SetInt("Sound",1);
            SetSound();
        }
        else if(strBtnName == "LeaderBoard")
        {
            UnityInteractor.Send(eInteractionType.eSHOW_SCORE, null, null, null);
        }
    }

    void SetSound()
    {
        // Exactly one of the two toggle buttons is active at a time, matching the stored Sound
        // value.
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            _goSoundOn.SetActive(true);
            _goSoundOff.SetActive(false);
            SoundHandler.Instance.PlayBackground(0);
        }
        else
        {
            _goSoundOn.SetActive(false);
            _goSoundOff.SetActive(true);
            SoundHandler.Instance.PauseBackground();
        }
    }

    void LateUpdate()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(iQuit < 1)
            {
                // Random.Range with int bounds excludes the upper bound, so the third argument is
                // the string "0" or "1".
                UnityInteractor.Send(eInteractionType.eAPP_QUIT, string.Empty, string.Empty + Random.Range(0, 2), null);
            }
            else
            {
                Application.Quit();
            }
            iQuit += 1;
        }
    }
    
}
