/*
 * Keeps at most one main-menu instance and one gameplay instance alive, and never both at once.
 * Loading either one first destroys the other, and a load reuses an existing instance instead of
 * making a second.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GameObject _goGameplayHandler;
	public GameObject _goMainMenuHandler;
	GameObject mgoGameplayHandler;
	GameObject mgoMainMenuHandler;

	// Use this for initialization
	void Start () {

		Application.targetFrameRate = 60; // Set the game FPS to 60

	}

	public void LoadMainMenuHandler()
	{

		UnLoadGameplayHandler();
		
		if (mgoMainMenuHandler == null) {
			

			mgoMainMenuHandler = Instantiate(_goMainMenuHandler) as GameObject;
		}

	}

	public void UnLoadMainMenuHandler()
	{
		if (mgoMainMenuHandler) {
			Destroy (mgoMainMenuHandler);
			// Clearing the reference lets the next load make a new instance, because Destroy only
			// takes effect later in the frame.
			mgoMainMenuHandler = null;
		}

		
	}

	public void LoadGameplayHandler()
	{

		UnLoadMainMenuHandler();
		
		if (mgoGameplayHandler == null) {
			
			mgoGameplayHandler = Instantiate(_goGameplayHandler) as GameObject;
		}

	}

	public void UnLoadGameplayHandler()
	{
		if (mgoGameplayHandler) {
			Destroy (mgoGameplayHandler);
			mgoGameplayHandler = null;
		}

	}
	

	

}
