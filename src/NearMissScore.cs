/*
 * Animates a near-miss score popup. Over 0.8 s it rolls to a random angle and drifts to a random x
 * from -6 to 6 at height 10, and it is destroyed after 1.8 s.
 */
using UnityEngine;

public class NearMissScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		iTween.RotateTo(this.gameObject, iTween.Hash("x", 0 ,"y", 0 , "z", Random.Range(-90,90), "time", 0.8f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(this.gameObject, iTween.Hash("x", Random.Range(-6,7) ,"y", 10 , "z", 0 , "time", 0.8f, "easetype", iTween.EaseType.linear));
		Destroy(this.gameObject , 1.8f);
		
	}

}
