/*
 * Fades white TextMeshPro text in during its first second, starts fading it out once dlugosc
 * seconds have passed, and deactivates the object one second later.
 */
using UnityEngine;
using TMPro;

public class fader : MonoBehaviour {

	float d;
	public float dlugosc = 0;

	TextMeshPro t;

	// Use this for initialization
	void Start () {
		d = dlugosc;
		t = GetComponent<TextMeshPro> ();
		t.color = new Color (1, 1, 1, 0);

	}
	
	// Update is called once per frame
	void Update () {

		if (dlugosc - d <= 1.0f) {
			t.color = new Color (1, 1, 1, Mathf.Max (0, Mathf.Min (1, dlugosc - d)));
		}

		d -= Time.deltaTime;
		if (d < 0) {
			t.color = new Color (1,1,1, Mathf.Max (0, 1 + d));
		}

		if (d < -1) {
			gameObject.SetActive (false);
		}
	}
}
