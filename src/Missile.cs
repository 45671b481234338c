/*
 * Flies a spawned missile straight ahead and removes it after 2 seconds. On touching an object
 * tagged Enemy, it has that object's parent manager drop and destroy it, and shows a 2-second
 * explosion at the missile.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

	//public
	public GameObject _goJet;
	public GameObject _goExplosion;

	//private
	float mfMissileSpeed;
	float mfTimer;

	// Use this for initialization
	void Start () {

		SoundHandler.Instance.PlayMissileSound();
		mfTimer = 0f;
	}

	public void SetMissileSpeed()
	{
		// Speed is twice the jet's base speed, which matches the jet's own boosted speed.
		mfMissileSpeed = _goJet.GetComponent<Jet>()._fJetSpeed * 2;
	}

    // Update is called once per frame
	void Update () {

		// Velocity is reset every frame, so collisions do not slow or deflect the missile.
		GetComponent<Rigidbody>().velocity = transform.forward * mfMissileSpeed;
		
		if (mfTimer >= 2f) {
			mfTimer = 0f;
			Destroy( this.gameObject );
		}

		mfTimer += Time.deltaTime;
	
	
	}

	// Missile collides with Obstacle
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Enemy") {

			// Requires the enemy to be a direct child of an ObstacleManager, which CreateObstacle
			// ensures by parenting.
			col.transform.parent.gameObject.GetComponent<ObstacleManager>().RemoveObstacleFromList(col.gameObject);

			GameObject goExplo = Instantiate(_goExplosion) as GameObject; 
			goExplo.transform.position = transform.position;
			Destroy(goExplo , 2f );
		}

	}
}
