using UnityEngine;
using System.Collections.Generic;

public class UIHandler : MonoBehaviour {

	// All UI screens to be attached via inspector.
	public List<GameObject> _lsUIList = new List<GameObject>();

	// Current screen of UI.
	private GameObject mgoCurrentScreen;

	// Static ref to this class.
	private static UIHandler mUIHandler; 

	void Awake()
	{
		// The static ShowScreen goes through this instance, so it must run before any call.
		mUIHandler = this;
		// Delete current screen.
		if(mgoCurrentScreen != null)
		{
			Destroy(mgoCurrentScreen);
		}
	
		// Instantiate screen
		mgoCurrentScreen = Instantiate(_lsUIList[0]) as GameObject;
	}


	//
	//	Function to show UI screen.
	//
	public static void ShowScreen(string str)
	{
		mUIHandler.DisplayScreen(str);
	}

	private void DisplayScreen(string str)
	{
		// The screen is matched by its prefab name; an unknown name leaves the current screen in
		// place.
		for(int i = 0; i < _lsUIList.Count; i++)
		{
			if(_lsUIList[i].gameObject.name == str)
			{
				// Delete current screen.
				if(mgoCurrentScreen != null)
				{
					Destroy(mgoCurrentScreen);
				}

				// Instantiate screen
				mgoCurrentScreen = Instantiate(_lsUIList[i]) as GameObject;
			}
		}
	}
}
