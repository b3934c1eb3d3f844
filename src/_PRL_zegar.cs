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
        // One reading, so all three hands show the same moment.
        System.DateTime now = System.DateTime.Now;
        int seconds = now.Second;
        Vector3 vector3 = new Vector3();
        vector3.x = 0;
        vector3.y = 0;
        // 30 degrees per hour plus the minute fraction; e.g. 3:30 gives 30 * 3.5 = 105.
        vector3.z = 30 * (now.Hour + 0.01666666f * now.Minute);
        wskazowka_godzina.localEulerAngles = vector3;
        // 6 degrees per minute plus the second fraction.
        vector3.z = 6 * (now.Minute + 0.01666666f * now.Second);
        wskazowka_minuta.localEulerAngles = vector3;
        // Milliseconds make the second hand sweep smoothly.
        vector3.z = 6 * (now.Second + 0.001f * now.Millisecond);
        wskazowka_sekuda.localEulerAngles = vector3;
    }
}
