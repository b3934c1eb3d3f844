/*
 * Replaces an object's renderer material with one chosen uniformly from the array.
 */
using UnityEngine;

[System.Serializable]
public class _ATS_pojazd_pakiet_materialow{

	public Material[] material;
	public void zmien_material(GameObject g){

		g.GetComponent<Renderer>().material=material[Random.Range(0, material.Length)];

	}

}
