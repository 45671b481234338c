// Replacement for the iTween tween plug-in: MoveTo and RotateTo from where the object is to the target,
// linear over "time" seconds (1 when absent), a step a frame, ending on the target.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	bool mbRotate;
	Vector3 mvFrom, mvTo;
	float mfTime, mfElapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, true);

	/// <summary>A new tween stops the one of the same kind already running on the object.</summary>
	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.mbRotate == rotate).ToList()) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.mbRotate = rotate;
		tween.mvFrom = rotate ? target.transform.eulerAngles : target.transform.position;
		tween.mvTo = new Vector3(Get(args, "x", tween.mvFrom.x), Get(args, "y", tween.mvFrom.y), Get(args, "z", tween.mvFrom.z));
		tween.mfTime = Get(args, "time", 1f);
	}

	static float Get(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	void Update()
	{
		mfElapsed += Time.deltaTime;
		float t = Math.Min(1f, mfElapsed / mfTime);
		Vector3 v = mvFrom + (mvTo - mvFrom) * t;
		if (mbRotate) transform.eulerAngles = v;
		else transform.position = v;
		if (t >= 1f) Destroy(this);
	}
}
