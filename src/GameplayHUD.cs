/*
 * Runs the in-game HUD. It binds to the HUD camera, and after a short delay it gives the jet its
 * score text, disables the missile button when no missiles are stored and shows a bottom banner
 * ad. The pause and missile buttons forward to the jet, finding it by tag if the delayed lookup
 * has not run yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayHUD : MonoBehaviour
{
    public GameObject _goScore;
    public GameObject _goMissileBtn;
    GameObject mgoPlayer;
	
    void Start()
    {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        // The lookup runs 0.1 seconds later through Invoke; until then mgoPlayer is null, which is
        // why OnBtnClicked finds the jet again when needed.
        Invoke("AccessAfterDelay", 0.1f);
    }

    void AccessAfterDelay()
    {
        mgoPlayer = GameObject.FindGameObjectWithTag("Jet");
        mgoPlayer.GetComponent<Jet>()._ScoreText = _goScore.GetComponent<Text>();
        // A missing Missile key also reads as 0, so the button starts disabled.
        if(PlayerPrefs.GetInt("Missile") == 0)
        {
            _goMissileBtn.GetComponent<Button>().interactable = false;
        }
        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_BOTTOM_AD, null, null, null);
    }

    public void OnBtnClicked(GameObject goButton)
    {
        string strBtnName = goButton.name;
        if(strBtnName == "PauseBtn")
        {
            Debug.Log("===Button Clicked Name == " + strBtnName);
            UIHandler.ShowScreen("PausePopUp");
            if(mgoPlayer == null)
            {
                mgoPlayer = GameObject.FindGameObjectWithTag("Jet");
            }
            mgoPlayer.GetComponent<Jet>().SetPause(true);
        }
        else if(strBtnName == "ShootMissileBtn")
        {
            if(mgoPlayer == null)
            {
                mgoPlayer = GameObject.FindGameObjectWithTag("Jet");
            }
            mgoPlayer.GetComponent<Jet>().GenerateMissile(_goMissileBtn);
        }
    }

    void LateUpdate ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            UIHandler.ShowScreen("PausePopUp");
            // Escape finds the jet by tag on each press instead of using the cached field.
            GameObject.FindGameObjectWithTag("Jet").GetComponent<Jet>().SetPause(true);
        }
    }
}
