/*
 * Spawns the jet-selection and scene-selection prefabs together when started, and destroys both
 * when this object is destroyed. The two therefore live exactly as long as this handler does.
 */
using UnityEngine;

public class ManiMenuHandler : MonoBehaviour {

	public GameObject _goJetSelection;
	public GameObject _goSceneSelection;

	GameObject mgoJetSelection;
	GameObject mgoSceneSelection;

	public ManiMenuHandler()
	{

	}
	void Start()
	{
		LoadJetSelection();
	}

	void LoadJetSelection()
	{
		mgoJetSelection = Instantiate(_goJetSelection) as GameObject;
		mgoSceneSelection = Instantiate(_goSceneSelection) as GameObject;
	}

	void UnLoadJetSelection()
	{

		if (mgoJetSelection != null) {
			Destroy(mgoJetSelection);
			mgoJetSelection = null;
		}

		if (mgoSceneSelection != null) {
			Destroy(mgoSceneSelection);
			mgoSceneSelection = null;
		}

	}

	void OnDestroy()
	{
		UnLoadJetSelection();

	}
}
