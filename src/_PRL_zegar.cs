using UnityEngine;
using UnityEngine.UI;

public class _PRL_zegar : MonoBehaviour
{
    public Transform wskazowka_godzina;
    public Transform wskazowka_minuta;
    public Transform wskazowka_sekuda;
    void Start()
    {

    }

    void Update()
    {
        Ustaw();
    }
    public void Ustaw()
    {
        int seconds = System.DateTime.Now.Second;
        Vector3 vector3 = new Vector3();
        vector3.x = 0;
        vector3.y = 0;
        // 30 degrees per hour plus the minute fraction; e.g. 3:30 gives 30 * 3.5 = 105.
        vector3.z = 30 * (System.DateTime.Now.Hour + 0.01666666f * System.DateTime.Now.Minute);
        wskazowka_godzina.localEulerAngles = vector3;
        // 6 degrees per minute plus the second fraction.
        vector3.z = 6 * (System.DateTime.Now.Minute + 0.01666666f * System.DateTime.Now.Second);
        wskazowka_minuta.localEulerAngles = vector3;
        // Milliseconds make the second hand sweep smoothly.
        vector3.z = 6 * (System.DateTime.Now.Second + 0.001f * System.DateTime.Now.Millisecond);
        wskazowka_sekuda.localEulerAngles = vector3;
    }
}
