/*
 * Holds a palette of colors stored as Vector3 components from 0 to 1. It can put a random or
 * indexed palette color on an object's material, write the palette to a text file, and tint the UI
 * buttons to match.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class _ATS_pojazd_color_pack : MonoBehaviour{
	public AudioClip audioclip_spray;
	public float GUI_show_delay = 0;
	public float GUI_show_start;
	public float GUI_show_end;
	float GUI_show_delay1 = 0;
	public int new_color;
	public int new_old;
    public Button[] button;
	public Vector3 [] kolor;
	public string[] color_name;
	public Vector3Int[] RGB_color;
	public Material[] mat;

	void Start(){
		GUI_Setup ();
	}
	public int Randomizuj_kolor(GameObject g){
		// The integer Random.Range excludes its upper bound, so r is always a valid palette index.
		int r = Random.Range (0, kolor.Length);
		Color c = new Color (kolor [r].x, kolor [r].y, kolor [r].z);
		g.GetComponent<Renderer> ().material.color = c;
		return r;
	}
	public void Nadaj_kolor(GameObject g, int i){

		Color c = new Color (kolor [i].x, kolor [i].y, kolor [i].z);
		g.GetComponent<Renderer> ().material.color = c;

	}
	public void Save(string n)
	{
		string s = "";
		// Each line holds three components, then a name, then a "\n\r" ending. color_name needs at
		// least as many entries as kolor.
		for (int i = 0; i < kolor.Length; i++)
			s += (kolor[i].x).ToString() + " " + (kolor[i].y).ToString() + " " + (kolor[i].z).ToString()
				+ " " + color_name[i] +"\n\r";

		File.WriteAllText(n, s);
	}
	public void GUI_Setup () {
		float k = 0.8f;
		// button needs at least as many entries as kolor. The normal state is the color dimmed to
		// 80% at half opacity, and highlighted and selected use the full color.
		for(int i=0;i< kolor.Length;i++){

            ColorBlock c = button[i].colors;
            c.normalColor = new Color(k* kolor [i].x, k *kolor [i].y, k * kolor [i].z, 0.5f);
			c.highlightedColor = new Color (kolor [i].x, kolor [i].y, kolor [i].z);
			c.selectedColor = new Color (kolor [i].x, kolor [i].y, kolor [i].z);
            button[i].colors = c ;
		}
	}
}
