/*
 * Builds a randomized copy of the template vehicle under each target transform, then reads several
 * parts from the copy built under the first target.
 */
using UnityEngine;

public class Przykladowe_uzycie : MonoBehaviour
{
    public GameObject wzor_samochodu;
    public Transform [] docelowe;
    void Start()
    {
        for (int i = 0; i < docelowe.Length; i++)
        {
            wzor_samochodu.GetComponent<_ATS_pojazd_randomizer>().Zbuduj_pojazd(docelowe[i]);
        }
        // This expects the built copy to be the target's first child, the same child that
        // Zbuduj_pojazd resets.
        _ATS_pojazd_randomizer p = docelowe[0].GetChild(0).GetComponent<_ATS_pojazd_randomizer>();
        p.Get_Item(_PRL_Item.kolo_przednie_lewe);
        p.Get_Item(_PRL_Item.kolo_przednie_prawe);
        p.Get_Item(_PRL_Item.kolo_tylne_lewe);
        p.Get_Item(_PRL_Item.kolo_tylne_prawe);
        p.Get_Item(_PRL_Item.rura_wydechowa);
        GameObject x = p.Get_Item(_PRL_Item.swiatla_stop).gameObject;
    }

}
