/*
 * Spawns and retires obstacles and collectable cubes for the current scenario. Each unpaused frame
 * it destroys tracked items lying 5 or more units behind the jet. Every
 * _fObstacleGenerationFrequency seconds it spawns one item 600 units ahead and up to 320 units to
 * either side. About three in four spawns are scenario obstacles; the rest are cubes that rise
 * into place. Every item is parented here and tracked in ObstacleList, which missile hits, the
 * power-up sink and teardown all use.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleManager : MonoBehaviour {

	//public
	public GameObject _goJet;
	public GameObject[] _goObstacle;
	public GameObject[] _goCollectable;
	public float _fObstacleGenerationFrequency;

	//private
	float mfTimer;
	bool mbFastJet;
	bool mbPause;
	int miScenario;
	public List<GameObject> ObstacleList = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
		mbFastJet = false;
		mbPause = false;
		// Scenario 0, 1 or 2 picks the obstacle prefab pair and the spawn interval in
		// CreateObstacle.
		miScenario = PlayerPrefs.GetInt("CurrentScenarioNo");

	}
	

	void Update()
	{
		// While paused, spawning, cleanup and the spawn timer all stop.
		if (mbPause) {
			return;
		}

		CheckObstacleToBeDestroyed();

		mfTimer += Time.deltaTime;

		if (mfTimer >= _fObstacleGenerationFrequency) {
			mfTimer = 0;
			
			CreateObstacleInRow();

		}


	}

	void CreateObstacleInRow()
	{

		Vector3 pos = _goJet.transform.position;

		// Nothing spawns while the jet is still below z 0.
		if (pos.z >= 0f) {

			pos.x = Random.Range( pos.x - 320f , pos.x + 320f );
			pos.z = pos.z + 600f;
			// Height is set to an absolute value between -1 and -12, not relative to the jet.
			pos.y = -Random.Range(1f, 12f);
		
			CreateObstacle(pos);
		}
	}

	public void CreateObstacle(Vector3 pos)
	{

		int rand = Random.Range(0,4);

		if (rand != 2) {

			int iRandObs = 0;
			
			// Each spawn overwrites the inspector interval with the scenario's own: 0.02, 0.04 or
			// 0.05 seconds. Any other scenario value uses prefab 0 and keeps the current interval.
			if(miScenario == 0) { iRandObs = Random.Range (0,2); _fObstacleGenerationFrequency = 0.02f; } 
			else if(miScenario == 1) { iRandObs = Random.Range (2,4); _fObstacleGenerationFrequency = 0.04f; }
			else if(miScenario == 2) { iRandObs = Random.Range (4,6); _fObstacleGenerationFrequency = 0.05f; }
			
			GameObject go = Instantiate (_goObstacle[iRandObs] , pos , Quaternion.identity) as GameObject; 
			
			// Scenario 0 obstacles stand upright, and the others are pitched -90 on x; both get a
			// random yaw up to 180.
			if(miScenario == 0){ go.transform.eulerAngles = new Vector3(0f ,Random.Range(0f,180f),0f); }
			else{ go.transform.eulerAngles = new Vector3(-90f ,Random.Range(0f,180f),0f); }
			
			go.transform.parent = this.transform;
			ObstacleList.Add(go);
				

		} else {

			int iRand = Random.Range(0 , 2);

			// Cubes start 15 units below their prefab height and tween up to it over 0.2 s at the
			// spawn point's x and z.
			pos.y = _goCollectable[iRand].transform.position.y - 15f;

			GameObject go = Instantiate (_goCollectable[iRand] , pos , _goCollectable[iRand].transform.rotation) as GameObject; 
			go.transform.parent = this.transform;
			ObstacleList.Add(go);

			pos.y = pos.y + 15f;

			iTween.MoveTo(go, iTween.Hash("x", pos.x ,"y", pos.y , "z", pos.z, "time", 0.20f));
		}
	}

	void CheckObstacleToBeDestroyed()
	{
		for( int i = 0 ; i < ObstacleList.Count ; i++)
		{	
			GameObject go = ObstacleList[i];

			// Removing an item shifts later ones down, so i-- rechecks the same index on the next
			// pass.
			if( _goJet.transform.position.z - go.transform.position.z >= 5f)
			{
				ObstacleList.Remove(go); 
				Destroy(go);
				i--;
			}

		}
	}

	public void RemoveObstacleFromList(GameObject goObstacle)
	{
		ObstacleList.Remove(goObstacle);
		Destroy(goObstacle);
	}

	public bool FastJet
	{
		set
		{
			mbFastJet = value;

			// Only switching the boost on sinks the current items; switching it off just clears
			// the flag.
			if(mbFastJet ) { OnFastJetPowerUp(); }
		}

		get
		{
			return mbFastJet;
		}

	}

	public bool Pause
	{
		set
		{
			mbPause = value;
		}
		
		get
		{
			return mbPause;
		}
	}


	public void OnFastJetPowerUp()
	{
		// Sinks every tracked item to y -15 within 0.1 s, keeping x and z. The items stay in the
		// list and are still removed once they fall behind the jet.
		for( int i = 0 ; i < ObstacleList.Count ; i++)
		{	
			GameObject go = ObstacleList[i];
			Vector3 v = go.transform.position;
			v.y = -15f;
			iTween.MoveTo(go, iTween.Hash("x", v.x ,"y", v.y , "z", v.z, "time", 0.1f, "easetype", iTween.EaseType.linear));
		}

	}

	public void DestroyAllObstacles()
	{
		for( int i = 0 ; i < ObstacleList.Count ; i-- , i++)
		{	
			GameObject go = ObstacleList[i];
			ObstacleList.Remove(go); 
			Destroy(go);

		}

	}


}
