// Stand-in for the iTween tween plug-in (third-party, not served): each call adds a tween to the
// object that runs over the frames with the keys the game passes (x, y, z, alpha, time, delay).
// A time of 0 is instant.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] keysAndValues)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
			h[keysAndValues[i]] = keysAndValues[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Add (target, "move", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Add (target, "rotate", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Add (target, "fade", args); }
	public static void PunchScale (GameObject target, Hashtable args) { Add (target, "punch", args); }
	public static void ShakePosition (GameObject target, Hashtable args) { Add (target, "shake", args); }

	static void Add (GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		if (t.Key ("time", 1) <= 0 && t.Key ("delay", 0) <= 0)
			t.Update ();
	}

	float Key (string key, float otherwise) => args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;

	Vector3 Current ()
	{
		switch (kind) {
		case "rotate": return transform.eulerAngles;
		case "punch": return transform.localScale;
		case "fade": return new Vector3 (GetComponent<GUITexture> ()?.color.a ?? 0, 0);
		default: return transform.position;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Key ("delay", 0), time = Key ("time", 1);
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			from = Current ();
			to = kind == "fade" ? new Vector3 (Key ("alpha", 0), 0) : kind == "punch" || kind == "shake" ? new Vector3 (Key ("x", 0), Key ("y", 0), Key ("z", 0)) : new Vector3 (Key ("x", from.x), Key ("y", from.y), Key ("z", from.z));
		}
		// Progress runs linearly from 0 to 1; real iTween eases by default with easeOutExpo and
		// reads easetype, oncomplete and other keys that this stub ignores.
		float p = time <= 0 ? 1 : Mathf.Clamp ((elapsed - delay) / time, 0, 1);
		switch (kind) {
		case "move": transform.position = Vector3.Lerp (from, to, p); break;
		case "rotate": transform.eulerAngles = Vector3.Lerp (from, to, p); break;
		case "punch": transform.localScale = from + to * (MathF.Sin (p * MathF.PI * 4) * (1 - p)); break;
		case "shake": transform.position = from + new Vector3 (to.x * Swing (), to.y * Swing (), to.z * Swing ()) * (1 - p); break;
		// Only a GUITexture fades here; real iTween's FadeTo also fades renderer materials.
		case "fade":
			GUITexture g = GetComponent<GUITexture> ();
			if (g != null)
				g.color.a = Vector3.Lerp (from, to, p).x;
			break;
		}
		if (p >= 1)
			Destroy (this);
	}

	static float Swing () => UnityEngine.Random.Range (-100, 101) / 100f;
}
