/*
 * Lays out scenario choices evenly on a circle around this object and lets the player spin the
 * ring by dragging horizontally. Start builds the items and restores the stored scenario by
 * rotating the ring to index times the slot angle. A drag ends on release or when the pointer
 * enters the left half of the screen. The rotation is then rounded to the nearest slot, tweened
 * there with iTween, and that index is saved as CurrentScenarioNo.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneSelection : MonoBehaviour
{
    public List<GameObject> _goSelectionItemList = new List<GameObject>();
    public Vector3 _vSize;
    public Vector3 _vPos;
    public float _fRadius;
    public float _fInitialObjRot;
    public float mfInitialAngle;

    bool mbTouch;
    Vector3 mvectPrevTouchPos;
    float mfItemAngle;
    int miCurrentItemNo;
    Vector3 mvTransformRotation = Vector3.zero;
    void Start()
    {
        // With four items each slot spans 90 degrees.
        mfItemAngle = 360f/_goSelectionItemList.Count;
        Debug.Log(Screen.width/2);
        for(int i=0;i<_goSelectionItemList.Count; i++)
        {
            CreateSelectionItem(i, -(i*mfItemAngle + mfInitialAngle));
        }
        miCurrentItemNo = PlayerPrefs.GetInt("CurrentScenarioNo");
        this.transform.position = _vPos;
        Vector3 v3Rot = this.transform.eulerAngles;
        v3Rot.y = miCurrentItemNo * mfItemAngle;
        this.transform.eulerAngles = v3Rot;
    }

    void CreateSelectionItem(int iItemNo, float iAngle)
    {        
        Vector3 vPos = this.transform.position;
        // Places the item in the x-z plane; for example, radius 10 and angle -90 give an offset of
        // 0 on x and -10 on z.
        vPos.x = vPos.x + _fRadius * Mathf.Cos(iAngle * Mathf.Deg2Rad);
        vPos.z = vPos.z + _fRadius * Mathf.Sin(iAngle * Mathf.Deg2Rad);
      
        GameObject go = Instantiate(_goSelectionItemList[iItemNo], vPos, _goSelectionItemList[iItemNo].transform.rotation) as GameObject;
        Vector3 vRot = _goSelectionItemList[iItemNo].transform.eulerAngles;
        // For iAngle -90 and an offset of 0 this gives 450, which one subtraction reduces to 90;
        // only one wrap is applied.
        float RotAngle = 360 - iAngle + _fInitialObjRot; 
        if(RotAngle >= 360)
        {
            RotAngle -= 360;
        }
        vRot.y = RotAngle;
        go.transform.eulerAngles = vRot;
        go.transform.localScale = _vSize;
        go.transform.parent = this.transform;        
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // Starting from the current angle keeps the ring from jumping when a drag begins.
            mvTransformRotation = this.transform.eulerAngles;
            mvectPrevTouchPos = Input.mousePosition;
            mbTouch = true;
        }
        else if(Input.GetMouseButtonUp(0) && mbTouch)
        {
            mbTouch = false;
            // Rounds to the nearest slot. With 90-degree slots, y 130 gives 1.44 plus
            // (int)(40/45)=0, so 1; y 140 gives 1.56 plus (int)(50/45)=1, so 2.
            miCurrentItemNo = (int)(this.transform.eulerAngles.y/mfItemAngle +
            (int)((this.transform.eulerAngles.y%mfItemAngle)/(mfItemAngle/2)));
            RotateSelectionFinal();
        }
        // Pointing at the left half ends the drag exactly like a release.
        if(Input.mousePosition.x < Screen.width/2 && mbTouch)
        {
            mbTouch = false;
            miCurrentItemNo = (int)(this.transform.eulerAngles.y/mfItemAngle +
            (int)((this.transform.eulerAngles.y%mfItemAngle)/(mfItemAngle/2)));
            RotateSelectionFinal();
        }
        if(mbTouch)
        {
            Vector3 v3CurrentTouchPos = Input.mousePosition;
            float fDiffPos = v3CurrentTouchPos.x - mvectPrevTouchPos.x;
            // One pixel of horizontal drag turns the ring one degree.
            mvTransformRotation.y = mvTransformRotation.y + fDiffPos;
            if(mvTransformRotation.y >= 360)
            {
                mvTransformRotation.y = mvTransformRotation.y - 360;
            }
            this.transform.eulerAngles = mvTransformRotation;
            mvectPrevTouchPos = v3CurrentTouchPos;
        }
    }

    void RotateSelectionFinal()
    {
        Vector3 vRot = this.transform.eulerAngles;
        vRot.y = miCurrentItemNo * mfItemAngle;
        // The tween uses the index before wrapping, so an index equal to Count, such as 4 with
        // 90-degree slots, tweens to 360, which looks the same as 0.
        iTween.RotateTo(this.gameObject, iTween.Hash("x", vRot.x, "y", vRot.y,"z", vRot.z,
        "time", 0.5f, "easetype", iTween.EaseType.linear));
        if(miCurrentItemNo >= _goSelectionItemList.Count)
        {
            // The saved index is wrapped into 0 to Count-1.
            miCurrentItemNo = miCurrentItemNo%_goSelectionItemList.Count;
        }
        PlayerPrefs.SetInt("CurrentScenarioNo", miCurrentItemNo);
    }
}
