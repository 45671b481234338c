/*
 * Fades the sprite up to full alpha and back, 4 steps per frame, then loads GameScene.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	int iAlpha = 0;
	int iValSet = 4;
	
	void Start () {

	}
	
	void Update () {
		iAlpha += iValSet;
		if(iAlpha >= 255)
		{
			iValSet = -4;
		}
		
		if(iAlpha <= 0 && iValSet < 0)
		{
			Application.LoadLevel("GameScene");
		}
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, iAlpha/255f);
	}
}
