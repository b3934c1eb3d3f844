/*
 * Keeps a table of sixteen entries, each with a one-letter code and a list of short code strings.
 * It draws a random combination of entry index, list index and five digits into the shared
 * poprzednia record, then shows that combination on transforms by moving the texture offsets of
 * their child renderers. Start fills the table, so the other methods rely on it having run first.
 * wymien_rejestracje draws a new combination and wymien_tablice displays the current one. Both
 * wymien_pakiet_tablic overloads draw and then display the same combination on every transform
 * given.
 */
using UnityEngine;

/// <summary>
/// Indices of the current draw: wojewodztwo indexes the table, powiat indexes that entry's nazwa
/// array, and cyfra holds five digits from 0 to 9.
/// </summary>
[System.Serializable]
public class _rejestracja_nr
{
	public int wojewodztwo;
	public int powiat;
	public int[] cyfra = new int[5];

}
[System.Serializable]
public class _ats_wojewodztwo
{
	public string nazwa_wojewodztwa;
	public string litera;
	public string[] nazwa;
	public float[] wielkosc;


	/// <summary>
	/// Copies both arrays element by element, so the entry keeps its own arrays. nazwa and wielkosc
	/// stay aligned by index, and _wielkosc must be at least as long as _nazwa or the loop throws.
	/// </summary>
	public void nadaj(string _nazwa_wojewodztwa, string _litera, string[] _nazwa, float[] _wielkosc)
	{
		nazwa_wojewodztwa = _nazwa_wojewodztwa;
		litera = _litera;
		nazwa = new string[_nazwa.Length];
		wielkosc = new float[_nazwa.Length];
		for (int i = 0; i < _nazwa.Length; i++)
		{
			nazwa[i] = _nazwa[i];
			wielkosc[i] = _wielkosc[i];
		}
	}

}

public class _GeneratorTablicRejestracyjnych : MonoBehaviour {

	 public _ats_wojewodztwo[] wojewodztwo;

	 /// <summary>
	 /// Offset step per texture cell: a letter's index or a digit's value is multiplied by these to
	 /// get the x offset.
	 /// </summary>
	 public float fd_litera; //flat divider
	 public float fd_cyfra; //flat divider

	 /// <summary>
	 /// Shared state of the last draw. Every display call reads from it, so a draw must happen
	 /// before it is shown.
	 /// </summary>
	 public _rejestracja_nr poprzednia;

	void Start()
	{
		// Replaces whatever array the inspector held with a fixed table of 16 entries, and each
		// nazwa list is paired with a weight array of the same length.
		wojewodztwo = new _ats_wojewodztwo[16];

		wojewodztwo[0] = new _ats_wojewodztwo();
		wojewodztwo[0].nadaj ("Podlaskie","B",new string[]{"I","S","L","AU","IA","BI","GR","HA","KL","MN","SE","SI","SK","SU","WM","ZA","LM"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[1] = new _ats_wojewodztwo();
		wojewodztwo[1].nadaj ("Kujawso-pomorskie","C",new string[]{"B","G","T","W","AL","BR","BY","CH","GD","GR","IN","LI","MG","NA","RA","RY","SE","SW","TR","TU","WA","WL","ZN"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[2] = new _ats_wojewodztwo();
		wojewodztwo[2].nadaj ("Dolnośląskie","D",new string[]{"J","L","B","W","BL","DZ","GR","GL","JA","JE","KA","KL","LE","LB","LU","LW","MI","OL","OA","PL","SR","ST","SW","TR","BA","WL","WR","ZA","ZG","ZL"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[3] = new _ats_wojewodztwo();
		wojewodztwo[3].nadaj ("Łódzkie","E",new string[]{"P","S","L","BE","BR","KU","OP","PA","PJ","PI","PD","RA","RW","SI","SK","TM","WI","WE","ZD","ZG","LA","LE","LW","LC"}, new float[]{1,1,100,1,1,1,1,10,1,1,1,1,1,1,1,1,1,1,1,10,1,1,10,1});
		wojewodztwo[4] = new _ats_wojewodztwo();
		wojewodztwo[4].nadaj ("Lubuskie","F",new string[]{"G","Z","GW","KR","MI","NW","SD","SU","SW","SL","WS","ZG","ZA","ZI"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[5] = new _ats_wojewodztwo();
		wojewodztwo[5].nadaj ("Pomorskie","G",new string[]{"D","A","SP","S","BY","CH","CZ","DA","KA","KS","KW","LE","MB","ND","PU","ST","SZ","SL","TC","WE","WO"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[6] = new _ats_wojewodztwo();
		wojewodztwo[6].nadaj ("Małopolskie","K",new string[]{"R","K","N","T","BC","BA","BR","CH","DA","GR","RA","LI","MI","MY","NS","NT","OL","OS","PR","SU","TA","TT","WA","WI"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[7] = new _ats_wojewodztwo();
		wojewodztwo[7].nadaj ("Lubelskie","L",new string[]{"B","C","U","Z","BI","BL","CH","HR","JA","KR","KS","LB","UB","OP","PA","PU","RA","RY","SW","TM","WL","ZA","LE","LU"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[8] = new _ats_wojewodztwo();
		wojewodztwo[8].nadaj ("Warmińsko-mazurskie","N",new string[]{"E","O","BA","BR","DZ","EB","EL","GI","GO","IL","KE","LI","MR","NI","NM","OE","OL","OS","PI","SZ","WE"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[9] = new _ats_wojewodztwo();
		wojewodztwo[9].nadaj ("Opolskie","O",new string[]{"P","B","GL","K","KL","KR","NA","NY","OL","PO","PR","ST"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[10] = new _ats_wojewodztwo();
		wojewodztwo[10].nadaj ("Wielkopolskie","P",new string[]{"K","N","L","O","Y","CH","CT","GN","GS","GO","JA","KA","KE","KL","KN","KS","KR","LE","MI","NT","OB","OS","OT","P","PL","Z","RA","SR","SE","SZ","SL","TU","WA","WL","WR","ZL"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[11] = new _ats_wojewodztwo();
		wojewodztwo[11].nadaj ("Podkarpackie","R",new string[]{"K","P","Z","T","BI","BR","DE","JA","JS","KL","KR","LS","LE","LU","MI","NI","PR","PZ","RS","ZE","SA","ST","SR","TA","LA"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[12] = new _ats_wojewodztwo();
		wojewodztwo[12].nadaj ("Śląskie","S",new string[]{"B","Y","H","C","D","G","JZ","J","K","M","PI","L","R","I","O","W","T","Z","ZO","BE","BI","BL","CI","CZ","GL","KL","LU","MI","MY","PS","RC","RB","TA","WD","WZ","ZA","ZY"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[13] = new _ats_wojewodztwo();
		wojewodztwo[13].nadaj ("Świętokrzyskie","T",new string[]{"K","BU","JE","KA","KI","KN","OP","OS","PI","SA","SK","ST","SZ","LW"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[14] = new _ats_wojewodztwo();
		wojewodztwo[14].nadaj ("Mazowieckie","W",new string[]{"O","P","R","S","B","A","D","E","U","H","F","W","I","J","K","N","T","X","Y","BR","CI","G","GS","GM","GR","KZ","L","LI","MA","M","ML","ND","OR","OS","OT","PI","PR","PP","PS","PZ","PY","PU","PL","PN","RA","SI","SE","SC","SK","SZ","Z","WE","WL","V","WY","ZU","ZW","ZY","LS"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});
		wojewodztwo[15] = new _ats_wojewodztwo();
		wojewodztwo[15].nadaj ("Zachodniopomorskie","Z",new string[]{"K","SW","S","Z","BI","CH","DR","GL","GY","GR","KA","KO","KL","MY","PL","PY","ST","SD","SZ","SL","WA","LO"}, new float[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1});

	}
	/// <summary>
	/// Draws a fully fresh combination with no bias toward the previous one. A negative
	/// _wojewodztwo picks a random entry; any other value is used as is and must be below 16.
	/// Unlike the other overload, t must not be null.
	/// </summary>
	public void wymien_pakiet_tablic(Transform[] t,int _wojewodztwo)
	{

		poprzednia.wojewodztwo = _wojewodztwo;
		if(_wojewodztwo < 0)poprzednia.wojewodztwo = Random.Range(0, wojewodztwo.Length);
		// Random.Range with int arguments excludes the upper bound, so the index stays inside the
		// chosen entry's nazwa array and each digit stays within 0 to 9.
		poprzednia.powiat = Random.Range(0, wojewodztwo[poprzednia.wojewodztwo].nazwa.Length);
		poprzednia.cyfra[0] = Random.Range(0, 10);
		poprzednia.cyfra[1] = Random.Range(0, 10);
		poprzednia.cyfra[2] = Random.Range(0, 10);
		poprzednia.cyfra[3] = Random.Range(0, 10);
		poprzednia.cyfra[4] = Random.Range(0, 10);

		for (int i = 0; i < t.Length; i++) {
			wymien_tablice (t [i]);
		}
	}

	/// <summary>
	/// A null t does nothing. With nie_losuj_nowej set, no new draw is made and the stored
	/// combination is only shown again on t.
	/// </summary>
	public void wymien_pakiet_tablic(Transform[] t, bool cala_polska, bool inne_wojewodztwo, bool nie_losuj_nowej)
	{
		if (t != null)
		{
			if (!nie_losuj_nowej)
			{
				wymien_rejestracje(cala_polska, inne_wojewodztwo);
			}
			for (int i = 0; i < t.Length; i++)
			{
				wymien_tablice(t[i]);
			}
		}
	}

    /// <summary>
    /// Local y of every character child, applied in both layouts of wymien_tablice.
    /// </summary>
    public float offset_napisu = 0.005f;

	private Vector2 v = new Vector2(0,0);

	/// <summary>
	/// Makes the next draw resemble the previous one. With inne_wojewodztwo the entry is reset to
	/// index 3, then replaced by a random one always when cala_polska is set and otherwise about
	/// one time in five. Without it, the entry from the previous draw stays. The list index is
	/// always reset to 2, which exists in every entry because the shortest list has 12 items.
	/// </summary>
	public void wymien_rejestracje (bool cala_polska, bool inne_wojewodztwo)
	{
		if (inne_wojewodztwo) poprzednia.wojewodztwo = 3;
		poprzednia.powiat = 2;

		//Metoda nr. 2 szansa na losowanie jest, ale kolejne rejestracje są do siebie podobne
			if (inne_wojewodztwo) {
				if (cala_polska || Random.value > 0.8) {
					poprzednia.wojewodztwo = Random.Range (0, wojewodztwo.Length);
				}}
			// Random.value lies between 0 and 1, so this test passes about 20 percent of the time,
			// and otherwise the list index stays at 2.
			if (Random.value > 0.8) {
				poprzednia.powiat = Random.Range (0, wojewodztwo [poprzednia.wojewodztwo].nazwa.Length);
			}


		poprzednia.cyfra[0] = Random.Range(0, 10);
		poprzednia.cyfra[1] = Random.Range(0, 10);
		poprzednia.cyfra[2] = Random.Range(0, 10);
		poprzednia.cyfra[3] = Random.Range(0, 10);
		poprzednia.cyfra[4] = Random.Range(0, 10);
	
	}

	/// <summary>
	/// Shows the stored draw on t, which needs at least eight children in a fixed order: 0 is the
	/// entry letter, 1 and 2 are the first and second characters of the list item, and 3 to 7 are
	/// the digits. Renderer.material gives each renderer its own material instance, so these
	/// offsets don't change other objects sharing the material.
	/// </summary>
	public void wymien_tablice(Transform t)
	{

		// Subtracting 'A' turns a letter into its cell index, so only uppercase A to Z map
		// into the strip. v is reused and only x is set, so y stays 0.
		v.x = (fd_litera * (wojewodztwo[poprzednia.wojewodztwo].litera[0] - 'A'));
		t.GetChild(0).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);

		// For an item such as "GR", the first character gives 'G' - 'A' = 6, so x = 6 * fd_litera.
		v.x = (fd_litera * (wojewodztwo[poprzednia.wojewodztwo].nazwa[poprzednia.powiat][0] - 'A'));
		t.GetChild(1).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);

		// Digits use their value directly: digit 7 gives x = 7 * fd_cyfra.
		v.x = fd_cyfra *poprzednia.cyfra[0];
		t.GetChild(3).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);

		v.x = fd_cyfra *poprzednia.cyfra[1];
		t.GetChild(4).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);

		v.x = fd_cyfra *poprzednia.cyfra[2];
		t.GetChild(5).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);

		v.x = fd_cyfra *poprzednia.cyfra[3];
		t.GetChild(6).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);

		v.x = fd_cyfra *poprzednia.cyfra[4];
		t.GetChild(7).GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", v);


		
		// A two-character item shows child 2 and packs all eight children closer together. A
		// one-character item hides child 2 and spreads the remaining seven over about the same
		// width. Only the first two characters of an item are ever shown.
		if (wojewodztwo [poprzednia.wojewodztwo].nazwa [poprzednia.powiat].Length > 1) {
			v.x = (fd_litera * (wojewodztwo [poprzednia.wojewodztwo].nazwa [poprzednia.powiat] [1] - 'A'));
			t.GetChild (2).GetComponent<MeshRenderer> ().material.SetTextureOffset ("_MainTex", v);

			t.GetChild (0).localPosition = new Vector3(0.204f, offset_napisu, 0);
			t.GetChild (1).localPosition = new Vector3(0.142f, offset_napisu, 0);
			t.GetChild (2).localPosition = new Vector3(0.080f, offset_napisu, 0);
			t.GetChild (2).gameObject.SetActive (true);
			t.GetChild (3).localPosition = new Vector3(0.005f, offset_napisu, 0);
			t.GetChild (4).localPosition = new Vector3(-0.045f, offset_napisu, 0);
			t.GetChild (5).localPosition = new Vector3(-0.096f, offset_napisu, 0);
			t.GetChild (6).localPosition = new Vector3(-0.147f, offset_napisu, 0);
			t.GetChild (7).localPosition = new Vector3(-0.198f, offset_napisu, 0);


		} else {
			t.GetChild (0).localPosition = new Vector3(0.196f, offset_napisu, 0);
			t.GetChild (1).localPosition = new Vector3(0.128f, offset_napisu, 0);
			// Child 2 keeps its old offset while hidden, and it is set again the next time a
			// two-character item comes up.
			t.GetChild (2).gameObject.SetActive (false);
			t.GetChild (3).localPosition = new Vector3(0.034f, offset_napisu, 0);
			t.GetChild (4).localPosition = new Vector3(-0.023f, offset_napisu, 0);
			t.GetChild (5).localPosition = new Vector3(-0.080f, offset_napisu, 0);
			t.GetChild (6).localPosition = new Vector3(-0.137f, offset_napisu, 0);
			t.GetChild (7).localPosition = new Vector3(-0.194f, offset_napisu, 0);




		}
	}
}
