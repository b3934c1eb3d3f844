/*
 * Treats a vehicle feature as a set of alternative object groups and shows at most one of them,
 * picked by a weighted random draw or by the index stored in last_selected.
 */
using UnityEngine;

[System.Serializable]
public class _ATS_GameObject_pack
{
	public GameObject [] ob;
	public void Activate(bool _b)
	{
		for (int i = 0; i < ob.Length; i++) ob [i].SetActive(_b);
	}
}
[System.Serializable]
public class _ATS_Pojazd_cecha{
	public string nazwa;
	public _ATS_GameObject_pack [] cecha;
	public float [] prawdopodobienstwo;
	public int last_selected;
	public void Clear()
    {
		for (int i = 0; i < cecha.Length; i++) cecha[i].Activate(false);
    }
	public void Odbakapuj()
	{
		Wybierz(last_selected);
	}
	void Wybierz(int i)
	{
		Clear();
		last_selected = i;
		if (i < 0) return;
		cecha [i].Activate (true);
	}
	public void Wybierz()
	{
		Clear();
		// Each weight is subtracted from a uniform draw. With weights 0.3 and 0.5 and f = 0.6, f
		// becomes 0.3 and then -0.2, so index 1 is picked. If the weights sum to less than f,
		// nothing is shown and -1 is stored.
		float f = Random.Range (0.0f, 1.0f);
		for (int i = 0; i < cecha.Length; i++) {
			f -= prawdopodobienstwo [i];
			if (f <= 0) {
				Wybierz (i);
				return;
			}
		}
		last_selected = -1;
	}
}
