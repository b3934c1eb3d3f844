/*
 * A data-only component with no behavior: public integer, float and boolean settings, with
 * defaults such as dlugosc 1, odleglosc_powielenia 10 and mnoznik_uv 0.25.
 */
using UnityEngine;

public class _znak_poziomy_rodzaj : MonoBehaviour
{
    public int rodzaj_znaku;
    public int typ_znaku;
    public float dlugosc = 1;
    public int powielenie;
    public float odleglosc_powielenia = 10;
    public float kat_powielenia;
    public float kat_pochyenia;
    public float mnoznik_uv = 0.25f;
    public bool rozciagliwy = false;
    public bool powielany = false;
    public bool pochylany = false;
    public bool rozciagaj_w_bok;
    public bool przyklejaj_do_podloza = false;
}
