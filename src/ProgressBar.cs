/*
 * Keeps a progress value between 0 and 1 and shows it by scaling this object and its texture
 * horizontally. SetProgressVal adds a tenth of its argument. Reaching 1 clamps the value and turns
 * on the jet's fast power-up. Update then drains the value by frame time until it reaches 0, which
 * turns the power-up off.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public float miProgVal;
    public GameObject _goProgressObj;
    public GameObject _goJet;
    bool mbHighSpeedOn;

    void Start()
    {
        _goJet = GameObject.FindGameObjectWithTag("Jet");
        mbHighSpeedOn = false;
        SetProgress(miProgVal);
    }

    public void SetProgressVal(float iVal)
    {
        // Each unit of input moves the bar by 0.1, so ten calls with 1 fill it from 0. While
        // draining, a 0.02 s frame lowers it by 0.002, so a full bar empties in about 10 seconds.
        miProgVal = miProgVal + (iVal * 0.1f);
        if(miProgVal >= 1)
        {            
            mbHighSpeedOn = true;
            miProgVal = 1;
            // FastJetPowerUp(true) is called on every call that ends at 1, not only the first.
            _goJet.GetComponent<Jet>().FastJetPowerUp(true);
        }
        else if (miProgVal <= 0)
        {
            // The jet is only slowed if high speed was on; otherwise reaching 0 just clamps.
            if(mbHighSpeedOn)
            {
                _goJet.GetComponent<Jet>().FastJetPowerUp(false);
            }
            miProgVal =0;
            mbHighSpeedOn = false;
        }
        SetProgress(miProgVal);
    }

    public void SetProgress(float iProgval)
    {
        // SetProgressVal already clamps, so this check only affects direct callers.
        if(iProgval < 0)
        {
            return;
        }
        gameObject.transform.localScale = new Vector3(iProgval, 1, 1);
        _goProgressObj.GetComponent<Renderer>().material.mainTextureScale = new Vector2(iProgval, 1);
    }

    /// <summary>
    /// Lets other code start or stop the drain without changing the value.
    /// </summary>
    public void SetHighSpeedOn(bool val)
    {
        mbHighSpeedOn = val;
    }

    void Update()
    {
        if(mbHighSpeedOn)
        {
            SetProgressVal(-Time.deltaTime);
        }
    }
}
