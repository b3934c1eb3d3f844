/*
 * Rotates three clock hands about Z every frame to match the local system time.
 */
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
        Vector3 katy = new Vector3();
        katy.x = 0;
        katy.y = 0;
        // The hour hand turns 30° per hour plus the minute fraction, so 14:30 gives 30 × 14.5 =
        // 435°, the same angle as 75°. The minute and second hands turn 6° per unit.
        katy.z = 30 * (now.Hour + 0.01666666f * now.Minute);
        wskazowka_godzina.localEulerAngles = katy;
        katy.z = 6 * (now.Minute + 0.01666666f * now.Second);
        wskazowka_minuta.localEulerAngles = katy;
        katy.z = 6 * (now.Second + 0.001f * now.Millisecond);
        wskazowka_sekuda.localEulerAngles = katy;
    }
}
