using UnityEngine;

public class AndroidInteractor
{
	//
	// i.	Loads Android Interactor java class into Unity.
	// 
	public static AndroidJavaClass interactor = new AndroidJavaClass("com.welnetra.unityandroid.Interactor");
	
	
	//
	// ii.	Load the current activity.
	//  
	public static AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	/// <summary>
	/// Read once when the class first loads; every Send passes this same activity object.
	/// </summary>
	public static AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
	
	//
	// 	MAIN function for all interactions from unity to current android activity. 
	//
	public static void Send(int iReqType, string strId, string strVal)
	{
		interactor.CallStatic ("Send", activity, iReqType, strId, strVal);
	}
}
