using UnityEngine;

/// <summary>
/// Trigger around the jet that credits near misses and places a spark on the side of the passing
/// obstacle.
/// </summary>
public class NearMiss : MonoBehaviour {


	//public 
	public GameObject _goSpark;
	
	//private
	float mfColpos;


	void OnTriggerEnter(Collider col)
	{
		Vector3 temp = transform.position;
		temp.z = transform.position.z + 5f;

		if (col.gameObject.tag == "Enemy") {

			// The collider is disabled so one obstacle counts as one near miss.
			col.enabled = false;
			mfColpos = col.gameObject.transform.position.x;
			transform.parent.gameObject.GetComponent<Jet>().PlaneNearMiss();
			GameObject go = Instantiate(_goSpark) as GameObject;
			Destroy(go , 2f);

			// The spark goes 4 units to the obstacle's side and 5 ahead of the jet.
			if(mfColpos < temp.x)
			{
				print ("left");
				temp.x = transform.position.x - 4;
				go.transform.position = temp;
			}else{
				print ("right");
				temp.x = transform.position.x + 4;
				go.transform.position = temp;
			}
		}
		
	}
}
