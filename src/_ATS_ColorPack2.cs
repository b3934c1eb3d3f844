/*
 * Gives a group of surfaces one shared color: the first surface gets a random or indexed color
 * from the pack, and each later surface copies the color of the one before it.
 */
using UnityEngine;

[System.Serializable]
public class _ATS_ColorPack2{
	public _ATS_pojazd_color_pack pakiet_kolorow;
	public GameObject[] powierzchnie;
	public int Koloruj()
	{
		if (powierzchnie.Length < 1) Debug.Log("Error puste powierzchnie do zakolorowania!");
		// The returned palette index lets the caller apply the same color again later through
		// Nadaj_kolor.
		int l = pakiet_kolorow.Randomizuj_kolor(powierzchnie[0]);
		for(int i=1;i<powierzchnie.Length; i++){
			powierzchnie[i].GetComponent<Renderer>().material.color= powierzchnie[i-1].GetComponent<Renderer>().material.color;
		}
		return l;
	}
	public void Nadaj_kolor(int i)
	{
		if (powierzchnie.Length < 1) Debug.Log("Error puste powierzchnie do zakolorowania!");
		pakiet_kolorow.Nadaj_kolor(powierzchnie[0], i);
		for (i = 1; i < powierzchnie.Length; i++)
		{
			powierzchnie[i].GetComponent<Renderer>().material.color = powierzchnie[i - 1].GetComponent<Renderer>().material.color;
		}
	}
}
