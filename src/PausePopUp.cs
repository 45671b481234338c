/*
 * Runs the pause popup. On start it binds to the HUD camera, caches the game manager and requests
 * a full-screen ad. Retry and Home behave as they do on the game-over screen. Resume and Escape
 * unpause the jet and return to the gameplay HUD.
 */
using UnityEngine;

public class PausePopUp : MonoBehaviour
{
    GameObject mgoGameManager;
	// Use this for initialization
	void Start ()
    {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        mgoGameManager = GameObject.Find("GameManager");
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
	}
	
	public void OnBtnClicked(GameObject goButton)
    {
        string strBtnName = goButton.name;
        if(strBtnName == "RetryBtn")
        {
            UIHandler.ShowScreen("GameplayHUD");
            mgoGameManager.GetComponent<GameManager>().UnLoadGameplayHandler();
            mgoGameManager.GetComponent<GameManager>().LoadGameplayHandler();
        }
        else if(strBtnName == "HomeBtn")
        {
            mgoGameManager.GetComponent<GameManager>().UnLoadGameplayHandler();
            UIHandler.ShowScreen("MainMenu");
        }
        // This is a separate if rather than an else-if, but a button has only one name, so at most
        // one branch runs.
        if(strBtnName == "ResumeBtn")
        {
            GameObject.FindGameObjectWithTag("Jet").GetComponent<Jet>().SetPause(false);
            UIHandler.ShowScreen("GameplayHUD");
        }
    }

    void LateUpdate ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape resumes here, while on the gameplay HUD it pauses.
            GameObject.FindGameObjectWithTag("Jet").GetComponent<Jet>().SetPause(false);
            UIHandler.ShowScreen("GameplayHUD");
        }
    }
}
