/*
 * Once at start, scales this object's local size, and optionally its x position, by the screen's
 * width-to-height ratio divided by a reference ratio chosen for landscape or portrait.
 */
using UnityEngine;

public class AdjustSizeandPos : MonoBehaviour {

	public bool _bAdjustSizeAccordingToScreenOnlyInX;
	public bool _bAdjustSizeAccordingToScreen;
	public bool _bAdjustPositionAccordingToScreen;

	void Start () 
	{
		// Camera size for width.
		float fDesiredScreenWidth = 1.3334f;

		// Portrait screens use a different aspect.
		if(Screen.width < Screen.height)
		{
			fDesiredScreenWidth = 0.75f; 
		}

		// Get the width scale factor.
		float fWidthRatio = (float)Screen.width/(float)Screen.height;
		// For example, a 1920x1080 landscape screen gives 1.7778/1.3334, about 1.33.
		float fScaleFactor = fWidthRatio/fDesiredScreenWidth;

		// Adjust to screen.
		Vector3 vPos = gameObject.transform.position;
		Vector3 vScale = gameObject.transform.localScale;
		if(_bAdjustSizeAccordingToScreenOnlyInX)
		{
			vScale.x *= fScaleFactor;
			gameObject.transform.localScale = vScale;
		}

		// With both size flags set, x is scaled twice, since vScale keeps the first change.
		if(_bAdjustSizeAccordingToScreen)
		{
			vScale.x *= fScaleFactor;
			vScale.y *= fScaleFactor;
			gameObject.transform.localScale = vScale;
		}

		if(_bAdjustPositionAccordingToScreen)
		{
			vPos.x *= fScaleFactor;
			gameObject.transform.position = vPos;
		}
	}
}
