/*
 * Drives the game-over screen. On start it binds its canvas to the HUD camera, finds the game
 * manager and the jet, and shows the final and best scores. It also counts game-overs in
 * PlayerPrefs so that every fifth one shows a rate popup instead of a full-screen ad. Retry, Home
 * and Escape unload the gameplay, then either reload it or return to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    GameObject mgoGameManager;
    GameObject mgoPlayer;
    public GameObject _goScore;
    public GameObject _goHighScore;
    // Use this for initialization
    void Start ()
    {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        mgoGameManager = GameObject.Find("GameManager");
        // The jet must be found before SetScore runs, because SetScore reads the score from this
        // field.
        mgoPlayer = GameObject.FindGameObjectWithTag("Jet");
        SetScore();
        // A missing RateCount key reads as 0. Worked count: a stored 4 becomes 5, which shows the
        // rate popup and resets the count to 0; results 1 to 4 show a full-screen ad instead.
        PlayerPrefs.SetInt("RateCount", PlayerPrefs.GetInt("RateCount") + 1);
        if(PlayerPrefs.GetInt("RateCount") == 5)
        {
            PlayerPrefs.SetInt("RateCount", 0);
            UnityInteractor.Send(eInteractionType.eSHOW_RATE_POPUP, null, null, null);
        }
        else
        {
            UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        }
        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD, null, null, null);
    }

    public void OnBtnClicked(GameObject goButton)
    {
        string strBtnName = goButton.name;
        if(strBtnName == "RetryBtn")
        {
            UIHandler.ShowScreen("GameplayHUD");
            // Unloading before loading means a retry starts from a freshly loaded gameplay
            // handler.
            mgoGameManager.GetComponent<GameManager>().UnLoadGameplayHandler();
            mgoGameManager.GetComponent<GameManager>().LoadGameplayHandler();
        }
        else if(strBtnName == "HomeBtn")
        {
            mgoGameManager.GetComponent<GameManager>().UnLoadGameplayHandler();
            UIHandler.ShowScreen("MainMenu");
        }
    }

    public void SetScore()
    {
        int iScore = mgoPlayer.GetComponent<Jet>().GetScore();
        _goScore.GetComponent<Text>().text = "Score: " + iScore;
        // A missing HighScore key reads as 0, so any positive first score is stored; a score equal
        // to the best leaves it unchanged.
        if(PlayerPrefs.GetInt("HighScore") < iScore)
        {
            PlayerPrefs.SetInt("HighScore", iScore);
        }
        _goHighScore.GetComponent<Text>().text = "HighScore: " + PlayerPrefs.GetInt("HighScore");
        // Submits the score to the leaderboard, passing both the board id and the score as
        // strings.
        UnityInteractor.Send(eInteractionType.eSUBMIT_SCORE, "1",iScore.ToString(), null);
    }
    // Update is called once per frame
    void LateUpdate ()
    {
        // Escape acts like Retry on this screen, not like Home.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            UIHandler.ShowScreen("GameplayHUD");
            mgoGameManager.GetComponent<GameManager>().UnLoadGameplayHandler();
            mgoGameManager.GetComponent<GameManager>().LoadGameplayHandler();
        }
    }
}
