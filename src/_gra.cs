using UnityEngine;

/// <summary>
/// On start, activates mapa, and also deactivates do_disablowania when it is assigned.
/// </summary>
public class _gra : MonoBehaviour{
	public GameObject mapa;
	public GameObject do_disablowania;
	void Start () {
		mapa.SetActive (true);
		if(do_disablowania)do_disablowania.SetActive (false);
	}
}
