/*
 * Flies the player's jet. Each unpaused frame it drives the rigidbody forward, adds distance
 * score, and steers by easing toward a tilted rotation chosen from the arrow keys or from taps on
 * either screen half. It fires missiles from a fixed set of slots and runs the speed power-up. It
 * counts near misses and cubes toward score, health bar and four saved achievements. A crash
 * without the power-up plays the game-over sequence. Pause and speed state are copied into the
 * obstacle manager that GameplayHandler assigns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Jet : MonoBehaviour {

	//public 
	public float _fJetSpeed;
	public float _fTiltAngleZ;
	public float _fTiltAngleY;
	public float _fJetControlSmooth;
	public GameObject _goMissile;
	public GameObject _goPlane;
	public GameObject[] _goJetMissile;
	public Material _matLand;
	public GameObject _goObstacleManager;

	//private
	int miNextMissile;
	bool mbFastJet;
	bool mbPause;
	int miScore;
	int miNearMissScore;
	float mfNearMissTime;
	float mfJetSpeed;
	public Text _ScoreText;
	public GameObject _goNearMiss;
	public GameObject _goJetExplosion;
	public GameObject _goHealthBar;
	GameObject mgoHealthBar;

	int miNearMissCount;
	int miGreenCubeCount;
	int miRedCubeCount;

	int[] miAchivement;

	// Use this for initialization
	void Start () {

		PlayerPrefs.SetInt("Missile", 1); // for testing

		miNextMissile = 0;
		mbFastJet = false;

		// This is the default ground tiling. FastJetPowerUp switches it to 100x1 while boosted and
		// back to this value afterwards.
		_matLand.mainTextureScale = new Vector2(20f, 15f);

		mbPause = false;

		miScore = 0;
		miNearMissScore = 0;

		// Starts above the 5-second chain window, so the first near miss scores a fresh 100 rather
		// than extending a chain.
		mfNearMissTime = 4f;


		mfJetSpeed = _fJetSpeed;

		mgoHealthBar = Instantiate(_goHealthBar) as GameObject;

		miNearMissCount = 0;
		miGreenCubeCount = 0;
		miRedCubeCount = 0;

		// Achievement flags come from PlayerPrefs, with 1 meaning already earned, so each
		// achievement is submitted at most once across sessions.
		miAchivement = new int[4];
		miAchivement[0] = PlayerPrefs.GetInt("Ach0");
		miAchivement[1] = PlayerPrefs.GetInt("Ach1");
		miAchivement[2] = PlayerPrefs.GetInt("Ach2");
		miAchivement[3] = PlayerPrefs.GetInt("Ach3");


	}


	void Update () {

	    // Jet moves ahead at constant velocity
		if (!mbPause) {

			// Below z 0 the jet flies at a fixed 35 and earns nothing. From z 0 on it flies at the
			// current speed and scores 1% of that speed per frame, truncated, so any speed under
			// 100 adds 0.
			if( transform.position.z >= 0f){
				GetComponent<Rigidbody>().velocity = transform.forward * mfJetSpeed;
				SetScore ( (int)(0.01f * mfJetSpeed));
			}
			else
			{
				GetComponent<Rigidbody>().velocity = transform.forward * 35f;
			}


			// Jet moves left or right as user input
			
			if (Input.GetKey (KeyCode.RightArrow)) {
				MoveJet (1f); // Move Right
			} else if(Input.GetKey (KeyCode.LeftArrow)) {
				MoveJet (-1f); // Move Left
			} else {
				// With no key held, the jet eases back toward level. A mouse press below can call
				// MoveJet a second time in the same frame, which adds more turn.
				MoveJet (0f); // Move Idle
			}


			if (Input.GetMouseButton (0)) {

				// A press on the left half of the screen steers left; anywhere else steers right.
				if( Input.mousePosition.x < Screen.width/2){
					MoveJet (-1f); // Move Left
				}else{
					MoveJet (1f); // Move Right
				}

			}


			// Mouse button 1 is the right button; releasing it gives one extra step back toward
			// level.
			if (Input.GetMouseButtonUp (1)) {				
				MoveJet (0f); // Move Idle
			}


			// Jet missiles - to destroy obstacles
			if (Input.GetKeyDown (KeyCode.Space)) {
				// Firing from the keyboard passes no button, so running out here neither disables
				// the UI button nor clears the saved Missile flag.
				GenerateMissile (null);
			}

			// Jet Speed Increase
			if (Input.GetKeyDown (KeyCode.F)) {
				FastJetPowerUp (true);
			}
			
			// Jet Speed Normal
			if (Input.GetKeyDown (KeyCode.N)) {
				FastJetPowerUp (false);
			}
		}
	}

	public void FastJetPowerUp(bool val)
	{
		mbFastJet = val;
		// Turning the boost on doubles the speed and raises the music pitch. The obstacle manager
		// is told as well, and on activation it sinks the obstacles it already has.
		_goObstacleManager.GetComponent<ObstacleManager>().FastJet = val;

		if (val) {

			SoundHandler.Instance.SetBGMPitch(1.1f);
			mfJetSpeed = _fJetSpeed * 2;
			_matLand.mainTextureScale = new Vector2(100f,1f);

		}else{

			SoundHandler.Instance.SetBGMPitch(1.0f);
			mfJetSpeed = _fJetSpeed;
			_matLand.mainTextureScale = new Vector2(20f,15f);

		}
	}

	void MoveJet( float val)
	{

		float fAlpha = val * _fTiltAngleZ;
		float fbeta = val * _fTiltAngleY;
		// The target yaw is val times _fTiltAngleY, and the bank is minus val times _fTiltAngleZ
		// times the smoothing factor. For example, val 1 with tilts 20 and 10 and smoothing 1
		// gives Euler (0, 10, -20). Each frame the slerp closes a fraction of 2 × deltaTime of the
		// remaining gap, so the turn eases in.
		Quaternion rotTarget = Quaternion.Euler(0f, fbeta, -fAlpha * _fJetControlSmooth);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotTarget, Time.deltaTime * 2.0f);
		
	}

	public void GenerateMissile( GameObject objBtn)
	{
		// Slots are used in order and each is hidden once fired, so the jet fires at most one
		// missile per slot per run; later calls do nothing.
		if (miNextMissile < _goJetMissile.Length) {


			GameObject goMissileSlot = _goJetMissile[miNextMissile];
			// The missile spawns at the slot's position but with the jet's rotation. _goJet must
			// be set before SetMissileSpeed, because that method reads it.
			GameObject goMsl = Instantiate (_goMissile , goMissileSlot.transform.position , transform.rotation) as GameObject;
			goMsl.GetComponent<Missile>()._goJet = this.gameObject;
			goMsl.GetComponent<Missile>().SetMissileSpeed();
			goMissileSlot.SetActive(false);
			miNextMissile++;

			if(miNextMissile >= _goJetMissile.Length && objBtn != null)
			{
				objBtn.GetComponent<Button>().interactable = false; 
				PlayerPrefs.SetInt("Missile" , 0);
			}
		}

	}

	public void PlaneCollidedWithObstacle()
	{		

		// While boosted, a hit costs the boost and 10 health instead of ending the run.
		if (mbFastJet) {
			
			SoundHandler.Instance.PlayRedCollectSound();
			mgoHealthBar.GetComponentInChildren<ProgressBar>().SetHighSpeedOn(false);
			FastJetPowerUp( false );
			mgoHealthBar.GetComponentInChildren<ProgressBar>().SetProgressVal (-10f);

		}else{
			
			SoundHandler.Instance.PlayJetCrashSound();	
			StartCoroutine( GameOver() );
		}
	}

	IEnumerator GameOver()
	{
		

		// The explosion appears 3 units behind the jet and is removed after 2 seconds.
		Vector3 pos = this.transform.position;
		pos.z = this.transform.position.z - 3f;
		GameObject Jetexplosion = Instantiate(_goJetExplosion) as GameObject;
		Jetexplosion.transform.position = pos;
		Destroy(Jetexplosion , 2f);


		// Pausing stops the jet, stops obstacle spawning and blocks input for the rest of the
		// sequence.
		SetPause (true);

		Renderer[] renderers = GetComponentsInChildren<Renderer>();


		// The jet stays visible for 0.05 s before all its child renderers are hidden; the
		// game-over screen follows one second later.
		yield return new WaitForSeconds(0.05f);

		foreach (Renderer r in renderers) {
			
			r.enabled = false;
		}

		yield return new WaitForSeconds(1f);

		UIHandler.ShowScreen ("GameOver");
		Debug.Log ("NearMiss = " + miNearMissCount + "\n Green =   " + miGreenCubeCount + "\n Red=  " + miRedCubeCount);
			
	}

	public void SetPause(bool val)
	{
		mbPause = val;
		_goObstacleManager.GetComponent<ObstacleManager>().Pause = val;

		if (mbPause) {
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		} else {
			GetComponent<Rigidbody>().velocity = transform.forward * mfJetSpeed;
		}

	}	

	void SetScore(int iScore)
	{
		if (_ScoreText != null) {
		
			// The near-miss chain clock advances by deltaTime on each SetScore call that has a
			// score text assigned, so it does not advance while paused or below z 0 unless points
			// are added.
			mfNearMissTime += Time.deltaTime;
			miScore += iScore;
			_ScoreText.text = "Score: " + miScore;
		}
	}

	public int GetScore()
	{
		return miScore;
	}

	public void PlaneNearMiss()
	{
		
		SoundHandler.Instance.PlayNearMissSound();

		// Near misses less than 5 s apart on that clock form a chain, scoring 100, 200, 300 and so
		// on; a longer gap restarts at 100. The twentieth chained miss reaches exactly 2000.
		if (mfNearMissTime < 5f) {
			
			miNearMissScore += 100;
		}else{
			
			miNearMissScore = 100;
		}

		mfNearMissTime = 0;

		GameObject goNear = Instantiate (_goNearMiss) as GameObject;
		goNear.GetComponent<TextMesh>().text = "+" + miNearMissScore;

		SetScore (miNearMissScore);

		miNearMissCount++;

		// The earned flag is saved before submitting, so later runs skip this achievement.
		if (miNearMissCount == 15 && miAchivement [2] != 1) {
			PlayerPrefs.SetInt ("Ach2", 1);
			miAchivement [2] = 1;
			UnityInteractor.Send (eInteractionType.eSUBMIT_ACHIEVEMENT , "3","100",null);
		}


		if (miNearMissScore == 2000 && miAchivement [3] != 1) {
			PlayerPrefs.SetInt ("Ach3", 1);
			miAchivement [3] = 1;
			UnityInteractor.Send (eInteractionType.eSUBMIT_ACHIEVEMENT , "4","100",null);
		}



	}

	public void AddCollectable(int iVal)
	{
		// 1 is a green cube and -1 a red one, each with its own counter. Score changes by iVal ×
		// 100 and health by iVal for any value, including ones with no counter.
		if (iVal == 1) {
			
			miGreenCubeCount++;
			if (miGreenCubeCount == 25 && miAchivement [0] != 1) {
				PlayerPrefs.SetInt ("Ach0", 1);
				miAchivement [0] = 1;
				UnityInteractor.Send (eInteractionType.eSUBMIT_ACHIEVEMENT , "1","100",null);
			}


		} else if (iVal == -1) {
			
			miRedCubeCount++;
			if (miRedCubeCount == 25 && miAchivement [1] != 1) {
				PlayerPrefs.SetInt ("Ach1", 1);
				miAchivement [1] = 1;
				UnityInteractor.Send (eInteractionType.eSUBMIT_ACHIEVEMENT , "2","100",null);
			}

		}

		SetScore (iVal * 100);

		mgoHealthBar.GetComponentInChildren<ProgressBar>().SetProgressVal(iVal); 
	}

	public void OnDestroy()
	{
		if (mgoHealthBar != null) {
			Destroy(mgoHealthBar);
			mgoHealthBar = null; 
		}

		gameObject.GetComponent<planetransfer>().DestroyAllPlanes();
	}

}
