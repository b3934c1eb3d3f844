/*
 * Gives every listed element a material picked independently at random from the shared material
 * pack.
 */
using UnityEngine;

[System.Serializable]
public class _ATS_Pojazd_material{
    public _ATS_pojazd_pakiet_materialow baza_materialow;
	public GameObject[] element;
	public void ustaw_losowy()
	{
		for (int i = 0; i < element.Length; i++)
		{
			baza_materialow.zmien_material(element[i]);
		}
	}
}
