/*
 * Rescales or shifts this object once at start to fit the screen's aspect ratio. Each flag applies
 * separately, and both use the factor of the current aspect ratio over 4:3.
 */
using UnityEngine;

public class AdjustSizeandPosition : MonoBehaviour {

	//public 
	public bool _bAdjustSizeAccordingToScreen;
	public bool _bAdjustPositionAccordingToScreen;

	//Local


	Vector3 mvScale;
	Vector3 mvPosition;

	float mvDefaultRatio;
	float mvCurrentScreenRatio;
	Vector3 mvObjPos;
	Vector3 mvObjScale;
	float mfResolutionFactor;

	// Use this for initialization
	void Start () {

		mvDefaultRatio = 4.0f / 3.0f; 
		mvCurrentScreenRatio = (float)Screen.width / (float)Screen.height;
		// For example, 1920x1080 gives 1.778 / 1.333 ≈ 1.33, so x scale 3 becomes about 4. A 4:3
		// screen gives 1 and leaves the object as it was.
		mfResolutionFactor = mvCurrentScreenRatio / mvDefaultRatio;

		mvObjPos = this.gameObject.transform.position;
		mvObjScale = this.gameObject.transform.localScale;

		if (_bAdjustSizeAccordingToScreen) {
			mvObjScale.x *= mfResolutionFactor;
			mvObjScale.y *= mfResolutionFactor;
			this.gameObject.transform.localScale = mvObjScale;
		}

	    if (_bAdjustPositionAccordingToScreen) {
			// Only x is scaled, so height and depth keep their placement.
			mvObjPos.x *= mfResolutionFactor;
			this.gameObject.transform.position = mvObjPos;
		}




	}

}
