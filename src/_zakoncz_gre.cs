/*
 * Ends the game by hiding the old screen and camera, showing the second room and new screen, then
 * deactivating itself.
 */
using UnityEngine;

public class _zakoncz_gre : MonoBehaviour
{
    public GameObject stara_kamera;
    public GameObject stary_ekran;
    public GameObject nowy_ekran;
    public GameObject pokoj2;
    public void Zakoncz_gre(){
        stary_ekran.SetActive(false);
        stara_kamera.SetActive(false);
        pokoj2.SetActive(true);
        nowy_ekran.SetActive(true);
        gameObject.SetActive(false);
    }
}
