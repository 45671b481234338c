using UnityEngine;

public class Collectable : MonoBehaviour {

	float mfXpos;
	// Use this for initialization
	void Start () {
		mfXpos = transform.position.x;

	}
	
	// Update is called once per frame
	void Update () {

		// Spins one degree per axis per frame, so the spin speed depends on frame rate.
		transform.Rotate( new Vector3( 1f ,1f , 1f) );
		// PingPong(Time.time * 10, 10) swings x between the start x and start x + 10, one way per
		// second.
		transform.position = new Vector3(mfXpos + Mathf.PingPong(Time.time * 10f, 10),transform.position.y,transform.position.z);
	}

}
