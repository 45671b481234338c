using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on each jet beside Jet and keeps the ground under it: a few ground tiles laid end to end
/// along z, the one the jet has left behind moved to the front.
/// </summary>
public class planetransfer : MonoBehaviour {

	public GameObject _goGroundPlane;

	List<GameObject> mlsPlanes = new List<GameObject>();
	float mfPlaneLength;

	// Use this for initialization
	void Start () {

		// A plane is 10 units long at scale 1.
		mfPlaneLength = _goGroundPlane.transform.localScale.z * 10f;

		for (int i = 0; i < 3; i++) {
			Vector3 pos = _goGroundPlane.transform.position;
			pos.z = transform.position.z + i * mfPlaneLength;
			mlsPlanes.Add(Instantiate(_goGroundPlane, pos, _goGroundPlane.transform.rotation) as GameObject);
		}
	}

	// Update is called once per frame
	void Update () {

		foreach (GameObject go in mlsPlanes) {
			Vector3 pos = go.transform.position;
			// A tile a whole length behind the jet goes to the front of the row.
			if (transform.position.z - pos.z >= mfPlaneLength) {
				pos.z += mlsPlanes.Count * mfPlaneLength;
				go.transform.position = pos;
			}
		}
	}

	public void DestroyAllPlanes()
	{
		foreach (GameObject go in mlsPlanes) {
			Destroy(go);
		}
		mlsPlanes.Clear();
	}
}
