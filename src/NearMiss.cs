/*
 * Sits on a child of the jet. When an Enemy enters its trigger, it disables that collider so the
 * obstacle counts once. It then credits a near miss to the parent Jet and places a 2-second spark
 * 4 units to the side the obstacle passed on, 5 units ahead.
 */
using UnityEngine;

public class NearMiss : MonoBehaviour {


	//public 
	public GameObject _goSpark;
	
	//private
	float mfColpos;


	void OnTriggerEnter(Collider col)
	{
		Vector3 vSparkPos = transform.position;
		vSparkPos.z = transform.position.z + 5f;

		if (col.gameObject.tag == "Enemy") {

			col.enabled = false;
			mfColpos = col.gameObject.transform.position.x;
			transform.parent.gameObject.GetComponent<Jet>().PlaneNearMiss();
			GameObject go = Instantiate(_goSpark) as GameObject;
			Destroy(go , 2f);

			// An obstacle at a smaller x than this object counts as passing on the left.
			if(mfColpos < vSparkPos.x)
			{
				print ("left");
				vSparkPos.x = transform.position.x - 4;
				go.transform.position = vSparkPos;
			}else{
				print ("right");
				vSparkPos.x = transform.position.x + 4;
				go.transform.position = vSparkPos;
			}
		}
		
	}
}
