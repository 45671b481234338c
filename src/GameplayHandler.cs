/*
 * Builds one gameplay session from saved choices. The stored scenario number picks the terrain
 * texture and music. The chosen jet is spawned unless the high score has not unlocked it. An
 * obstacle manager is spawned and wired to the jet, and both are also linked to the main camera's
 * follow script; both are torn down when this object is destroyed.
 */
using UnityEngine;

public class GameplayHandler : MonoBehaviour {



	public GameObject _goObstacleManager;
	public GameObject[] _goJet;
	public Texture[] _texTerrain;
	public Material _matTerrain;

	GameObject mgoJet;
	GameObject mgoObstacleManager;


	// Use this for initialization
	void Start () {

		LoadGameplay();
	}

	public void LoadGameplay()
	{
	
		_matTerrain.mainTexture = _texTerrain[PlayerPrefs.GetInt("CurrentScenarioNo")];
		SoundHandler.Instance.PlayBackground(PlayerPrefs.GetInt("CurrentScenarioNo") + 1); 

		int iJetNo = PlayerPrefs.GetInt("CurrentJetNo");
		// Jets 1, 2 and 3 need a saved high score of at least 10000, 20000 and 30000. A locked
		// choice flies as jet 0; for example, jet 2 with a high score of 15000 becomes jet 0. The
		// saved choice itself is left unchanged.
		if (iJetNo == 3 && PlayerPrefs.GetInt("HighScore") < 30000) {
			iJetNo = 0;
		}
		else if (iJetNo == 2 && PlayerPrefs.GetInt("HighScore") < 20000) {
			iJetNo = 0;
		}	
		else if (iJetNo == 1 && PlayerPrefs.GetInt("HighScore") < 10000) {
			iJetNo = 0;
		}

		Debug.Log("Current Jet  " + iJetNo);

		// The jet spawns at the prefab's own position and rotation, so the prefab sets where each
		// run begins.
		mgoJet =  Instantiate (_goJet[iJetNo] , _goJet[iJetNo].transform.position , _goJet[iJetNo].transform.localRotation) as GameObject;

		Camera.main.GetComponent<CameraFollow>()._goJet = mgoJet;

		// Resets the sub-camera to a fixed point 70 units behind the origin. CameraFollow then
		// carries it along while the jet is still below z 0.
		Camera.main.GetComponent<CameraFollow>()._goSubCamara.SetActive(true);
		Camera.main.GetComponent<CameraFollow>()._goSubCamara.transform.eulerAngles = new Vector3( 0f ,0f ,0f);
		Camera.main.GetComponent<CameraFollow>()._goSubCamara.transform.position = new Vector3( 0f ,0f ,-70f);

		mgoObstacleManager =  Instantiate (_goObstacleManager)as GameObject;
		// The two are linked right after Instantiate, before either one's first Update. The
		// manager needs the jet to place spawns, and the jet needs the manager to pass on pause
		// and speed changes.
		mgoObstacleManager.GetComponent<ObstacleManager>()._goJet = mgoJet;
		mgoJet.GetComponent<Jet>()._goObstacleManager = mgoObstacleManager;

	}

	public void UnLoadGameplay()
	{

		if (mgoJet) {
			Destroy(mgoJet);
			mgoJet = null;
		}

		if (mgoObstacleManager) {
			
			// Empties the manager's tracked obstacle list before the manager itself is destroyed.
			mgoObstacleManager.GetComponent<ObstacleManager>().DestroyAllObstacles();
			Destroy(mgoObstacleManager);
			mgoObstacleManager = null;
		}

	}

	void OnDestroy()
	{

		UnLoadGameplay();

	}
}
