/*
 * Plays all game audio through a static instance that each SoundHandler sets in Awake. One-shot
 * effects play at this object's position only while the Sound preference is 1. Background music
 * uses the AudioSource on the main camera, with methods to choose a numbered track, pause it or
 * change its pitch.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour
{
    public AudioClip _audGreen;
    public AudioClip _audJetCrash;
    public AudioClip _audRed;
    public AudioClip _audBtnClick;
    public AudioClip _audBtnNearMiss;
    public AudioClip _audMissile;
    public AudioClip _audMenuTune;
    public AudioClip _audGameSound1;
    public AudioClip _audGameSound2;
    public AudioClip _audGameSound3;

    /// <summary>
    /// Set in Awake by the last SoundHandler to wake; code that runs before any Awake gets null
    /// from Instance.
    /// </summary>
    public static SoundHandler mInstance;

    public static SoundHandler Instance
    {
        get{ return mInstance; }
    }

    void Awake()
    {
        mInstance = this;
    }

    public void PlayMissileSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            // PlayClipAtPoint creates its own temporary audio source, so overlapping effects do
            // not cut each other off.
            AudioSource.PlayClipAtPoint(_audMissile, this.transform.position);
        }
    }
    
    public void PlayGreenCollectSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioSource.PlayClipAtPoint(_audGreen, this.transform.position);
        }
    }
    
    public void PlayRedCollectSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioSource.PlayClipAtPoint(_audRed, this.transform.position);
        }
    }
    
    public void PlayJetCrashSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioSource.PlayClipAtPoint(_audJetCrash, this.transform.position);
        }
    }
    
    public void PlayNearMissSound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioSource.PlayClipAtPoint(_audBtnNearMiss, this.transform.position);
        }
    }

    public void PlayBtnClick()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioSource.PlayClipAtPoint(_audBtnClick, this.transform.position);
        }
    }

    public void PlayGame1Sound()
    {
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            // Unlike PlayBackground, this keeps the current pitch, and with sound off it leaves
            // the playing track untouched.
            Camera.main.GetComponent<AudioSource>().clip = _audGameSound1;
            Camera.main.GetComponent<AudioSource>().Play();
        }
    }

    public void PauseBackground()
    {
        // Pausing ignores the Sound preference.
        Camera.main.GetComponent<AudioSource>().Pause();
    }
    
    public void PlayBackground(int iVal)
    {
        // Resetting the pitch to 1 stops a pitch set by SetBGMPitch from carrying over to the next
        // track.
        Camera.main.GetComponent<AudioSource>().pitch = 1;
        // Values outside 0 to 3 keep the previous clip and only restart or stop it.
        switch(iVal)
        {
            case 0:
                Camera.main.GetComponent<AudioSource>().clip = _audMenuTune;
            break;
            case 1:
                Camera.main.GetComponent<AudioSource>().clip = _audGameSound1;
            break;
            case 2:
                Camera.main.GetComponent<AudioSource>().clip = _audGameSound2;
            break;
            case 3:
                Camera.main.GetComponent<AudioSource>().clip = _audGameSound3;
            break;
        }
        // With sound off the track is stopped, not paused, so the next Play starts it from the
        // beginning.
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            Camera.main.GetComponent<AudioSource>().Play();
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().Stop();
        }
    }

    public void SetBGMPitch(float val)
    {
        // Like the other music methods, this requires the main camera to have an AudioSource.
        Camera.main.GetComponent<AudioSource>().pitch = val;
    }
}
