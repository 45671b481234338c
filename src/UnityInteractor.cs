using UnityEngine;

public class UnityInteractor : MonoBehaviour
{
	//
	// 1.	CALL BACK DELEGATE & VARIABLE FOR C#
	//

	public delegate void CallBackDel (string strVal);
	public CallBackDel callBack;


	//
	// 2.	Time gap settings.
	//

	public float _fTimeGapForEachAd;
	
	
	//
	// 3.	DEFINITIONS | FUNCTIONS | DATA | REF
	//
	
	private static UnityInteractor mUnityInteractor;
	
	
	private float fTime;
	private bool mbShowAd = true;
	
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
		mUnityInteractor = this;
	}

	/// <summary>
	/// The callback is replaced by each call that passes one; a call without one keeps it.
	/// </summary>
	public static void Send(eInteractionType reqType, string strId = null, string strValue = null, //count is not to be passed as a string
	              CallBackDel callBackFunc = null)
	{
		if(callBackFunc != null)
			mUnityInteractor.callBack = callBackFunc;

		// Check if removed ads. If so, restrict showing ads.
		if(reqType == eInteractionType.eSHOW_FULL_SCREEN_AD ||
		   reqType == eInteractionType.eSHOW_BANNER_BOTTOM_AD ||
		   reqType == eInteractionType.eSHOW_BANNER_TOP_AD)
		{
			if(PlayerPrefs.GetInt("RemoveAds") ==  1)
			{
				return;
			}

			// First screen should appear at start of the level also.
			if(reqType == eInteractionType.eSHOW_FULL_SCREEN_AD)
			{
				// Only one full-screen ad is allowed until Update resets the flag after the time
				// gap.
				if( !mUnityInteractor.mbShowAd)
				{
					return;
				}
				mUnityInteractor.mbShowAd = false;
			}
		}
		
		AndroidInteractor.Send ((int)reqType, strId, strValue);
	}
	


	void Update()
	{
		// Time elapsed.
		if(!mbShowAd)
		{
			// Time counts only while ads are blocked and restarts from zero after each reset.
			fTime += Time.deltaTime;
		}
		
		// Full screen ad may be shown again once the time gap has passed.
		if(fTime >= _fTimeGapForEachAd)
		{
			mbShowAd = true;
			fTime = 0;
		}
	}
	
	/// <summary>
	/// Callback from the native side; it forwards to the latest callback set by Send, which must
	/// not be null.
	/// </summary>
	public void CallBackReceiver(string strVal)
	{
		callBack(strVal);
	}
}
