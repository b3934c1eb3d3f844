/*
 * Makes vehicle variants by cloning this template, randomizing colors, feature choices and
 * materials on the clone, and then removing inactive children. Get_Vechicle_String writes the
 * chosen color and feature indices as text. Zbuduj_pojazd_ze_string reads that text back and
 * applies the stored indices instead of drawing new ones. kolory_backup and each feature's
 * last_selected hold the state that both paths share.
 */
using UnityEngine;

public class _ATS_pojazd_randomizer : MonoBehaviour
{
    public AEE_Parser parser;
    public _ATS_ColorPack2 [] losowe_kolory;
    public int[] kolory_backup;
    public _ATS_Pojazd_cecha[] cecha;
    public _ATS_Pojazd_material[] material;
    public Transform[] czesci;
    public void Randomizuj()
    {
        // Keeps each color group's palette index, so the same colors can be applied again or
        // written out later.
        kolory_backup = new int[losowe_kolory.Length];
        for (int i = 0; i < losowe_kolory.Length; i++)
        {
            kolory_backup[i]  = losowe_kolory[i].Koloruj();
        }

        for (int i = 0; i < cecha.Length; i++) cecha[i].Wybierz();
        for (int i = 0; i < material.Length; i++)
        {
            material[i].ustaw_losowy();
        }
    }
    void Ustaw_ostatni()
    {
        for (int i = 0; i < losowe_kolory.Length; i++)
        {
            losowe_kolory[i].Nadaj_kolor(kolory_backup[i]);
        }

        for (int i = 0; i < cecha.Length; i++) cecha[i].Odbakapuj();
    }
    /// <summary>
    /// Recurses into active children and destroys inactive ones. Destroy is deferred to the end of
    /// the frame, so childCount does not shrink during the loop.
    /// </summary>
    void Reduce(Transform _t)
    {
        for (int i=0;i< _t.childCount; i++)
        {
            if (_t.GetChild(i).gameObject.activeInHierarchy == true) Reduce(_t.GetChild(i));
            else Destroy(_t.GetChild(i).gameObject);
        }
    }
    public void Zbuduj_pojazd(Transform _docelowy)
    {
        GameObject g;
        // worldPositionStays is true. The lines below then reset the target's first child to the
        // identity local pose.
        g = Instantiate(this.gameObject, _docelowy, true);
        g.SetActive(true);
        g.GetComponent<_ATS_pojazd_randomizer>().Randomizuj();
        Reduce(g.transform);
        _docelowy.GetChild(0).localPosition = new Vector3(0, 0, 0);
        _docelowy.GetChild(0).localRotation = Quaternion.identity;
        _docelowy.GetChild(0).localScale = new Vector3(1, 1, 1);
    }
    public Transform Get_Item(_PRL_Item _i)
    {
        return czesci[(int)_i];
    }

    public string Get_Vechicle_String()
    {
        string _s = "";
        for (int i = 0; i < losowe_kolory.Length; i++)
        {
            // The text has one "colour N" line per color group, followed by one line per feature
            // with its name and last_selected.
            _s = _s + "colour " + kolory_backup[i].ToString() + "\n";
        }
        for (int i = 0; i < cecha.Length; i++)
        {
            _s = _s + cecha[i].nazwa + " " + cecha[i].last_selected.ToString() + "\n";
        }
        return _s;
    }
    public void Zbuduj_pojazd_ze_string(Transform _docelowy, string s)
    {
        // The template is activated only while it is cloned, so the copy starts active, and it is
        // switched off again afterwards.
        this.gameObject.SetActive(true);
        GameObject g;
        g = Instantiate(this.gameObject, _docelowy, true);
        g.GetComponent<_ATS_pojazd_randomizer>().Restore_from_text(s);
        g.GetComponent<_ATS_pojazd_randomizer>().Ustaw_ostatni();
        Reduce(g.transform);
        this.gameObject.SetActive(false);
        _docelowy.GetChild(0).localPosition = new Vector3(0, 0, 0);
        _docelowy.GetChild(0).localRotation = Quaternion.identity;
        _docelowy.GetChild(0).localScale = new Vector3(1, 1, 1);
    }
    void Restore_from_text(string s)
    {
        // The parser keyword list is the feature names in order followed by "colour". The code
        // below reads a result equal to cecha.Length as a color entry.
        string _s = "";
        for (int i=0;i<cecha.Length; i++)
        {
            _s += cecha[i].nazwa;
            _s += "\n";
        }
        _s += "colour\n";
        parser.Laduj_program_txt(_s);
        kolory_backup = new int[losowe_kolory.Length];
        // Any feature missing from the text falls back to index 0.
        for (int i = 0; i < cecha.Length; i++)
        {
            cecha[i].last_selected = 0;
        }
        int sx = 0;
        int x;
        int kol=0;
        // Colors fill kolory_backup in the order their lines appear.
        while (sx < s.Length)
        {
            x= parser.Parsuj(s, ref sx);
            if (x>=0 && x<cecha.Length) cecha[x].last_selected = parser.Liczbai(s, ref sx);
            if (x == cecha.Length)
                kolory_backup[kol++] = parser.Liczbai(s, ref sx);
        }
    }
}
