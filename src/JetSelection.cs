/*
 * Shows the jets as a ring carousel. At start one copy of each listed prefab is placed on a circle
 * around this object, and the ring is turned to the saved jet. Dragging horizontally spins the
 * ring. On release it picks the nearest item, tweens to it and saves that index as CurrentJetNo,
 * which GameplayHandler reads later.
 */
using UnityEngine;
using System.Collections.Generic;

public class JetSelection : MonoBehaviour {

	//Public
	public Vector3 _vSize;
	public List<GameObject> _goSelectionItemList = new List<GameObject>();
	public Vector3 _vPos;
	public float _fRadius;
	public float _fInitialObjRot;
	public float mfInitialAngle;

	//Private
	bool mbTouch;

	Vector3 mvectPrevTouchPos;
	Vector3 mvTransformRotation = Vector3.zero;

	float mfItemAngle;
	int miCurrentItemNo;
	// Use this for initialization
	void Start () {
	
		// Items are spaced evenly; for example, 4 jets sit 90 degrees apart.
		mfItemAngle = 360f / _goSelectionItemList.Count;

		Debug.Log (Screen.width / 2);


		for (int i = 0; i < _goSelectionItemList.Count; i++) {

			CreateSelectionItem( i , (i * mfItemAngle) + mfInitialAngle);
		}

		miCurrentItemNo = PlayerPrefs.GetInt("CurrentJetNo");

		Vector3 vRot = transform.eulerAngles;
		vRot.y = miCurrentItemNo * mfItemAngle;
		transform.eulerAngles = vRot;

	}

	void CreateSelectionItem(int iItemNo, float iAngle)
	{
		Vector3 vPos = transform.position;
		// Placement uses polar coordinates on the XZ plane: angle 0 lies along +x and angle 90
		// along +z.
		vPos.x += _fRadius * Mathf.Cos(iAngle * Mathf.Deg2Rad);
		vPos.z += _fRadius * Mathf.Sin(iAngle * Mathf.Deg2Rad);

		GameObject go = Instantiate (_goSelectionItemList[iItemNo] , vPos , _goSelectionItemList[iItemNo].transform.rotation) as GameObject; 

		Vector3 vRot = _goSelectionItemList[iItemNo].transform.eulerAngles;

		// Each copy is yawed opposite to its placement angle, plus the shared offset. For example,
		// angle 90 with offset 0 gives yaw 270.
		float fAngle = 360f-iAngle + _fInitialObjRot;

		if (fAngle >= 360f) {
			fAngle -= 360f;
		}
		vRot.y = fAngle;

		go.transform.eulerAngles = vRot;

		go.transform.localScale = _vSize;
		go.transform.parent = transform;

	}

	// Update is called once per frame
	void Update () {



		if (Input.GetMouseButtonDown (0)) {
			mvTransformRotation = transform.eulerAngles;
			mvectPrevTouchPos = Input.mousePosition;
			mbTouch = true;

		} else if (Input.GetMouseButtonUp (0) && mbTouch == true) {
				mbTouch = false;
				// Rounds the ring's yaw to the nearest item. With 90-degree spacing, yaw 130 gives
				// 1 + (40/45 → 0) = item 1, and yaw 140 gives 1 + (50/45 → 1) = item 2.
				miCurrentItemNo = (int)((transform.eulerAngles.y) / mfItemAngle) + (int)((transform.eulerAngles.y % mfItemAngle)/(mfItemAngle/2f));
				RotateSelectionFinal();
		}

		// Once the pointer is over the right half of the screen, a running drag ends and snaps, so
		// only the left half drives the ring.
		if (Input.mousePosition.x > Screen.width/2 &&  mbTouch == true ) {
		
			mbTouch = false;
			miCurrentItemNo = (int)((transform.eulerAngles.y) / mfItemAngle) + (int)((transform.eulerAngles.y % mfItemAngle)/(mfItemAngle/2f));
			RotateSelectionFinal();
		}

		if (mbTouch ) {

			Vector3 vectCurrentTouchPos = Input.mousePosition;
			float fRotVal = vectCurrentTouchPos.x - mvectPrevTouchPos.x;
			// One degree of yaw per pixel of horizontal pointer movement.
			mvTransformRotation.y += fRotVal;
			if(mvTransformRotation.y >= 360f)
			{
				mvTransformRotation.y -= 360f;
			}
			transform.eulerAngles = mvTransformRotation;
			mvectPrevTouchPos = vectCurrentTouchPos;
		}

	}

	void RotateSelectionFinal()
	{
	
		Vector3 vRot = transform.eulerAngles;
		// The tween uses the unwrapped index; for example, 4 on a four-item ring targets 360
		// degrees. The index is wrapped back to 0 only for saving.
		vRot.y = miCurrentItemNo * mfItemAngle;
		iTween.RotateTo(this.gameObject, iTween.Hash("x",vRot.x ,"y", vRot.y, "z", vRot.z, "time", 0.50f, "easetype", iTween.EaseType.linear));

		if (miCurrentItemNo >= _goSelectionItemList.Count) {
			miCurrentItemNo = miCurrentItemNo % _goSelectionItemList.Count;
			
		}
		PlayerPrefs.SetInt("CurrentJetNo", miCurrentItemNo);
	}
}
