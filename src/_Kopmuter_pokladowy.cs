/*
 * Drives an on-board computer screen made of a scaled child quad and letter glyphs. wlacz starts a
 * boot animation that opens the screen, then a timed self-test screen, then a screen that types a
 * fixed message one character per step; wylacz collapses the screen again. Update is the only
 * driver, and the counter krok picks what each step draws. Glyphs are clones of wzor_litery under
 * the first child's first child, written by napisz and removed by wyczysc_ekran. The object needs
 * an AudioSource on itself (boot sound, key clicks) and another on its first child.
 */
using UnityEngine;

public class _Kopmuter_pokladowy : MonoBehaviour
{
    /// <summary>
    /// True between wlacz and wylacz; Update runs boot and screens only while it is set, and
    /// otherwise plays the shutdown shrink.
    /// </summary>
    private bool wlaczony = false;
    /// <summary>
    /// Range 0..1. During boot and shutdown it is the open fraction of the screen (below 0.5 width
    /// changes, above 0.5 height changes). On screens 1 and 2 it is a timer that fires a step each
    /// time it passes 1 and is then reset to 0.
    /// </summary>
    private float rozgrzewka = 0;
    /// <summary>
    /// Current screen: 0 before the first boot and while booting, 1 for the self test, 2 for the
    /// typed message; the switch in Update has no case for 0.
    /// </summary>
    public int ekran = 0;
    /// <summary>
    /// Set by wlacz and cleared once the boot sound has finished playing, which is also when the
    /// self test starts.
    /// </summary>
    private bool botowanie = false;
    /// <summary>
    /// Template cloned once per character by napisz; its Renderer's material must use a "_MainTex"
    /// texture and support the "_EMISSION" keyword.
    /// </summary>
    public GameObject wzor_litery;
    /// <summary>
    /// Step counter for the current screen; ekran_self_test and the switch to screen 2 reset it to
    /// 0, and each step's drawing is chosen by its value.
    /// </summary>
    private int krok = 0;
    /// <summary>
    /// Typing cursor on screen 2: a glyph lands at x = 0.7 - 0.1*kolumna, y = 0.1*wiersz in the
    /// glyph container's local space.
    /// </summary>
    private int kolumna = 0;
    private int wiersz = 0;
    private float dystans_do_celu = 0f;
    private float dystans_do_celu1 = 0f;
    /// <summary>
    /// When set in the Inspector, Start boots the computer immediately.
    /// </summary>
    public bool startuj = false;
    public Material normalny;
    public Material podswietlony;
    public GameObject gra;

    // Start is called before the first frame update
    void Start()
    {
        // Collapses the screen to zero width and a 0.01 sliver of height, the same shape the boot
        // animation starts from and the shutdown ends at.
        transform.GetChild(0).localScale = new Vector3(0f, 0.01f, 1f);
        if(startuj){
            wlacz();
        }
    }

    /// <summary>
    /// Removes every glyph from the container. Destroy only takes effect at the end of the frame,
    /// so childCount still counts the old glyphs for the rest of the frame in which this runs.
    /// </summary>
    void wyczysc_ekran(){
        for(int i = transform.GetChild(0).GetChild(0).childCount-1; i >= 0 ; i--){
            Destroy(transform.GetChild(0).GetChild(0).GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Writes s as one glyph per character, starting at local position v and stepping along +x by
    /// _skala, each glyph scaled to _skala. Glyph i shows s[s.Length-1-i], so the string is laid
    /// out back to front: "ROM" at x 0.5 with scale 0.1 puts M at 0.5, O at 0.6 and R at 0.7.
    /// </summary>
    void napisz(string s, Vector3 v, float _skala, bool podswietlenie){
        for(int i = 0 ; i < s.Length ; i++){
            GameObject lit = Instantiate(wzor_litery);
            // Assigning the parent appends the glyph as the container's last child, which the
            // highlight step below relies on.
            lit.transform.parent = transform.GetChild(0).GetChild(0);
            lit.transform.localPosition = v;
            lit.transform.localScale = new Vector3(_skala, _skala, _skala);
            // v is a struct parameter, so this advance is local to the call and the caller's
            // vector is unchanged.
            v.x += _skala;
            // Each character code step above 'A' shifts the texture by 0.03125 (1/32) of its
            // width: 'E' gives 4*0.03125 = 0.125 and '[' gives 26*0.03125 = 0.8125.
            // Renderer.material gives each glyph its own material, so offsets don't affect other
            // glyphs.
            float tekstura = 0.03125f * (s[s.Length-1-i] - 'A' );
            lit.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(tekstura, 0f));
            // With highlighting, the new glyph gets emission turned on and the glyph made just
            // before it (index childCount-2, since the new one is already last) gets it turned
            // off. Only the newest highlighted glyph glows, and this reaches back across calls,
            // switching off the last glyph of the previous napisz call.
            if(podswietlenie == true){
                lit.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
                transform.GetChild(0).GetChild(0).GetChild(transform.GetChild(0).GetChild(0).childCount-2).GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
            }
        }
    }

    /// <summary>
    /// Enters screen 1: resets the step counter and timer, clears the boot glyph, writes the
    /// heading at scale 0.15 and plays the first child's sound.
    /// </summary>
    void ekran_self_test(){
        ekran = 1;
        krok = 0;
        rozgrzewka = 0f;
        wyczysc_ekran();
        napisz("SELF TEST", new Vector3(-0.5f, 0.5f, 0f), 0.15f, false);
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        if(wlaczony){
            if(botowanie){//włączanie komputera przez botowanie
                // Boot opening: the value rises at 2 per second, so the screen opens in about 0.5
                // s.
                if(rozgrzewka < 1f){
                    rozgrzewka += 2.0f * Time.deltaTime;
                    // On the frame it passes 1 the value is clamped, so the scale set below
                    // becomes exactly (1, 1, 1); the boot sound starts and a single '[' glyph is
                    // drawn at (0.8, 0.9).
                    if(rozgrzewka > 1f){
                        rozgrzewka = 1f;
                        GetComponent<AudioSource>().Play();
                        napisz("[", new Vector3(0.8f, 0.90f, 0f), 0.1f, false);
                    }
                    // Two phases: at 0.25 the scale is (0.5, 0.01, 1), a widening line; at 0.75 it
                    // is (1, 0.5, 1), full width and half height.
                    if(rozgrzewka < 0.5f){
                        transform.GetChild(0).localScale = new Vector3(rozgrzewka*2f, 0.01f, 1f);
                    }
                    else{
                        transform.GetChild(0).localScale = new Vector3(1f, (rozgrzewka-0.5f)*2f, 1f);
                    }
                }
                else{
                    // The self test waits until the boot sound ends, so the pause after the screen
                    // opens lasts as long as that clip. ekran_self_test sets ekran to 1, so the
                    // switch below already runs screen 1 in this same frame.
                    if(GetComponent<AudioSource>().isPlaying == false){
                        botowanie = false;
                        ekran_self_test();
                    }
                }
            }
            switch(ekran){
                case 1://Ekran 1: SELF-TEST
                    // At 1.5 per second a step fires about every 0.67 s; the overshoot past 1 is
                    // dropped on reset, so steps never come faster than that.
                    rozgrzewka += 1.5f * Time.deltaTime;
                    if(rozgrzewka > 1f){
                        rozgrzewka = 0f;
                        krok += 1;

                        // Step 1 writes two labels; steps 2 and 3 write pairs of seven-glyph rows
                        // offset 0.05 in x (the first spans x 0.1 to 0.7). Steps 4 to 27 fill
                        // three rows of eight cells at y -0.35, -0.55 and -0.75, moving from x 0.7
                        // to -0.7 in 0.2 steps. Every glyph is highlighted, so the glow moves to
                        // each newest one.
                        if(krok == 1){
                            napisz("ROM", new Vector3(0.5f, 0.1f, 0f), 0.1f, false);
                            napisz("RAM", new Vector3(0.5f, -0.2f, 0f), 0.1f, false);
                        }
                        if(krok == 2){
                            napisz("[[[[[[[", new Vector3(0.1f, -0.05f, 0f), 0.1f, true);
                            napisz("[[[[[[[", new Vector3(0.05f, -0.05f, 0f), 0.1f, true);
                        }
                        if(krok == 3){
                            napisz("[[[[[[[", new Vector3(-0.7f, -0.05f, 0f), 0.1f, true);
                            napisz("[[[[[[[", new Vector3(-0.75f, -0.05f, 0f), 0.1f, true);
                        }
                        if(krok == 4){
                            napisz("[", new Vector3(0.7f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 5){
                            napisz("[", new Vector3(0.5f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 6){
                            napisz("[", new Vector3(0.3f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 7){
                            napisz("[", new Vector3(0.1f, -0.35f, 0f), 0.1f, true);
                            // The first child's sound replays on steps 7, 14 and 21.
                            transform.GetChild(0).GetComponent<AudioSource>().Play();
                        }
                        if(krok == 8){
                            napisz("[", new Vector3(-0.1f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 9){
                            napisz("[", new Vector3(-0.3f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 10){
                            napisz("[", new Vector3(-0.5f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 11){
                            napisz("[", new Vector3(-0.7f, -0.35f, 0f), 0.1f, true);
                        }
                        if(krok == 12){
                            napisz("[", new Vector3(0.7f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 13){
                            napisz("[", new Vector3(0.5f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 14){
                            napisz("[", new Vector3(0.3f, -0.55f, 0f), 0.1f, true);
                            transform.GetChild(0).GetComponent<AudioSource>().Play();
                        }
                        if(krok == 15){
                            napisz("[", new Vector3(0.1f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 16){
                            napisz("[", new Vector3(-0.1f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 17){
                            napisz("[", new Vector3(-0.3f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 18){
                            napisz("[", new Vector3(-0.5f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 19){
                            napisz("[", new Vector3(-0.7f, -0.55f, 0f), 0.1f, true);
                        }
                        if(krok == 20){
                            napisz("[", new Vector3(0.7f, -0.75f, 0f), 0.1f, true);
                        }
                        if(krok == 21){
                            napisz("[", new Vector3(0.5f, -0.75f, 0f), 0.1f, true);
                            transform.GetChild(0).GetComponent<AudioSource>().Play();
                        }
                        if(krok == 22){
                            napisz("[", new Vector3(0.3f, -0.75f, 0f), 0.1f, true);
                        }
                        if(krok == 23){
                            napisz("[", new Vector3(0.1f, -0.75f, 0f), 0.1f, true);
                        }
                        if(krok == 24){
                            napisz("[", new Vector3(-0.1f, -0.75f, 0f), 0.1f, true);
                        }
                        if(krok == 25){
                            napisz("[", new Vector3(-0.3f, -0.75f, 0f), 0.1f, true);
                        }
                        if(krok == 26){
                            napisz("[", new Vector3(-0.5f, -0.75f, 0f), 0.1f, true);
                        }
                        if(krok == 27){
                            napisz("[", new Vector3(-0.7f, -0.75f, 0f), 0.1f, true);
                        }
                        // Step 28 has no branch, giving one step of pause; then the screen is
                        // cleared and the typing cursor reset to column 0, row 0 for screen 2.
                        if(krok == 29){
                            ekran = 2;//przejście do ekranu 2
                            wyczysc_ekran();
                            krok = 0;
                            kolumna = 0;
                            wiersz = 0;
                        }
                    }
                    break;

                case 2://Ekran 2: wiadomość
                    // At 10 per second a character step fires about every 0.1 s.
                    rozgrzewka += 10.0f * Time.deltaTime;
                    if(rozgrzewka > 1f){
                        rozgrzewka = 0f;
                        krok += 1;
                        // A key sound plays on every step up to the last character, including the
                        // steps that only move the cursor.
                        if(krok <= 82) transform.GetComponent<AudioSource>().Play();

                        // Worked example: step 1 puts 'N' at (0.7, 0); step 2, with kolumna 1,
                        // puts 'I' at (0.6, 0). Columns advance toward negative x, one letter per
                        // napisz call.
                        if(krok == 1){
                            kolumna = 0;
                            napisz("N", new Vector3(0.7f, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 2){
                            napisz("I", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 3){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 4){
                            napisz("C", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 5){
                            napisz("H", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 6){
                            napisz("C", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 7){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 8){
                            napisz("M", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        // Steps that only advance kolumna leave one blank column between words.
                        if(krok == 9){
                            kolumna += 1;
                        }
                        if(krok == 10){
                            napisz("A", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 11){
                            napisz("L", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 12){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        // Steps that set kolumna and wiersz start a new line one cell (0.1) lower.
                        if(krok == 13){
                            kolumna = 0;
                            wiersz = -1;
                        }
                        if(krok == 14){
                            napisz("M", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 15){
                            napisz("U", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 16){
                            napisz("S", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 17){
                            napisz("Z", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 18){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 19){
                            napisz("M", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 20){
                            kolumna += 1;
                        }
                        if(krok == 21){
                            napisz("Z", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 22){
                            napisz("L", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 23){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 24){
                            napisz("C", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 25){
                            napisz("I", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 26){
                            napisz("C", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 27){
                            kolumna = 0;
                            wiersz = -2;
                        }
                        if(krok == 28){
                            napisz("P", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 29){
                            napisz("A", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 30){
                            napisz("N", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 31){
                            napisz("U", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 32){
                            kolumna += 1;
                        }
                        if(krok == 33){
                            napisz("M", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 34){
                            napisz("I", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 35){
                            napisz("S", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 36){
                            napisz("J", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 37){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        // Row -3 is skipped, leaving a blank line between rows -2 and -4.
                        if(krok == 38){
                            kolumna = 0;
                            wiersz = -4;
                        }
                        if(krok == 39){
                            napisz("K", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 40){
                            napisz("O", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 41){
                            napisz("D", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        // This line starts at column 4, so its first letter sits at x 0.3 instead
                        // of 0.7.
                        if(krok == 42){
                            kolumna = 4;
                            wiersz = -5;
                        }
                        if(krok == 43){
                            napisz("U", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 44){
                            napisz("C", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 45){
                            napisz("Q", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 46){
                            napisz("V", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 47){
                            napisz("A", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        // Steps 49 to 58 have no branch, so the cursor waits about one second at
                        // the start of row -6 before typing resumes at step 59.
                        if(krok == 48){
                            kolumna = 0;
                            wiersz = -6;
                        }

                        if(krok == 59){
                            napisz("T", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 60){
                            napisz("A", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 61){
                            napisz("J", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 62){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 63){
                            napisz("S", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 64){
                            napisz("T", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 65){
                            kolumna += 1;
                        }
                        if(krok == 66){
                            napisz("P", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 67){
                            napisz("A", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 68){
                            napisz("N", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 69){
                            napisz("I", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 70){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 71){
                            kolumna = 0;
                            wiersz = -7;
                        }
                        if(krok == 72){
                            napisz("P", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 73){
                            napisz("R", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 74){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 75){
                            napisz("Z", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 76){
                            napisz("Y", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 77){
                            napisz("D", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 78){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 79){
                            napisz("N", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 80){
                            napisz("C", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        if(krok == 81){
                            napisz("I", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }
                        // After step 82 nothing is drawn and no sound plays while krok keeps
                        // counting, so the finished message stays until wlacz clears it.
                        if(krok == 82){
                            napisz("E", new Vector3(0.7f-0.1f*kolumna, 0.1f*wiersz, 0f), 0.1f, false);
                            kolumna += 1;
                        }

                    }
                    break;
            }
            
        }
        else{//wyłączanie komputera przez botowanie
            // Shutdown reverses the boot curve at the same speed: height shrinks first while the
            // value is above 0.5, then width, ending at (0, 0.01, 1). Once it reaches 0 the scale
            // is no longer touched. Glyphs are children of the screen, so they shrink with it.
            if(rozgrzewka > 0f){
                rozgrzewka -= 2.0f * Time.deltaTime;
                // The clamp makes the width end at exactly 0 instead of a negative scale.
                if(rozgrzewka < 0f){
                    rozgrzewka = 0f;
                }
                if(rozgrzewka < 0.5f){
                    transform.GetChild(0).localScale = new Vector3(rozgrzewka*2f, 0.01f, 1f);
                }
                else{
                    transform.GetChild(0).localScale = new Vector3(1f, (rozgrzewka-0.5f)*2f, 1f);
                }
            }
        }
    }

    /// <summary>
    /// Starts a fresh boot from a closed screen: Update opens it from 0 and leftover glyphs from a
    /// previous run are removed. krok is not reset here; ekran_self_test resets it before it is
    /// used.
    /// </summary>
    public void wlacz(){
        wlaczony = true;
        botowanie = true;
        rozgrzewka = 0;
        ekran = 0;
        wyczysc_ekran();
    }

    public void wylacz(){
        // On screens 1 and 2 this value is the step timer, not the open fraction. Setting it to 1
        // makes the shrink start from fully open.
        if(wlaczony && ekran != 0){
            rozgrzewka = 1f;
        }
        wlaczony = false;
        // Both sound sources are stopped so no boot sound, click or beep outlasts the switch-off;
        // the glyphs themselves are left in place.
        GetComponent<AudioSource>().Stop();
        transform.GetChild(0).GetComponent<AudioSource>().Stop();

    }
}
