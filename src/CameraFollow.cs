/*
 * Switches between two cameras by the jet's z position. Below z 0 a sub-camera sits on the jet and
 * spins around it. From z 0 on, the sub-camera is off and this camera trails the jet.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject _goJet;
	public GameObject _goSubCamara;
	// Use this for initialization
	void Start () {

		_goSubCamara.SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {

		if (_goJet) {
		
			if (_goJet.transform.position.z >= 0f) {

				_goSubCamara.SetActive(false);
				
				transform.eulerAngles = new Vector3( 0f ,0f ,0f);
			
				Vector3 vPos = _goJet.transform.position;
				// The camera holds 2.5 units above and 18 behind the jet, with rotation cleared so
				// it faces +z. At exactly z 0 both branches run in the same frame.
				vPos.y += 2.5f;
				vPos.z -= 18f;
			
				transform.position = vPos;

			}

		    if (_goJet.transform.position.z <= 0f) {
			
				_goSubCamara.transform.Rotate(Vector3.up * 120f * Time.deltaTime);

				_goSubCamara.transform.position = _goJet.transform.position;
			}

		}

	}
}
