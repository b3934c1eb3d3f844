// The host's part: builds one scene on the engine stand-in, with every script of src/ set up as a
// scene's inspector would set it, plays it at 60 frames a second as the Unity player would, makes
// the calls that the game's buttons make, and prints what a player would see.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// One frame's step; Player.Play turns a span into Math.Round(span / dt) frames, so a span of 0.5 s
// plays 30 frames.
const float dt = 1f / 60f;
// Runs first because it empties the list that every new GameObject joins in its constructor, so
// anything made earlier would drop out of the frame loop; it also puts Time.time back to 0.
Player.Clear();

// The parent is set before the active flag, so an object made with active: false is already
// inactive when components are added, and its behaviours get no Awake or OnEnable until it and all
// its parents are active.
GameObject Make(string name, GameObject parent = null, bool active = true)
{
    var g = new GameObject(name);
    if (parent != null) g.transform.parent = parent.transform;
    g.SetActive(active);
    return g;
}
// Shapes given the same Material share that one instance until their renderer's material is read,
// which hands that renderer a copy of its own; karoseria and maska both start on paint.
GameObject Shape(string name, GameObject parent, Material material, bool active = true)
{
    GameObject g = Make(name, parent, active);
    g.AddComponent<MeshRenderer>().sharedMaterial = material;
    return g;
}
Material Mat(string name) => new Material { name = name };
_ATS_GameObject_pack Pack(GameObject parent, params string[] names) =>
    new _ATS_GameObject_pack { ob = names.Select(n => Make(n, parent)).ToArray() };

// Vehicles: an inactive template, its colour pack on an object of its own, two traits, a material.
var palette = Make("paleta").AddComponent<_ATS_pojazd_color_pack>();
palette.kolor = new[] { new Vector3(0.8f, 0.1f, 0.1f), new Vector3(0.1f, 0.3f, 0.8f), new Vector3(0.9f, 0.9f, 0.9f), new Vector3(0.1f, 0.1f, 0.1f) };
palette.color_name = new[] { "czerwony", "niebieski", "bialy", "czarny" };
GameObject gui = Make("GUI");
palette.button = palette.color_name.Select(n => Make("przycisk_" + n, gui).AddComponent<Button>()).ToArray();

// Inactive from the start, so the randomizer and parser added to it get no Awake, OnEnable, Start
// or Update while it stays inactive.
GameObject template = Make("samochod", active: false);
var randomizer = template.AddComponent<_ATS_pojazd_randomizer>();
randomizer.parser = template.AddComponent<AEE_Parser>();
Material paint = Mat("lakier");
randomizer.losowe_kolory = new[] { new _ATS_ColorPack2 { pakiet_kolorow = palette, powierzchnie = new[] { Shape("karoseria", template, paint), Shape("maska", template, paint) } } };
// Each prawdopodobienstwo array has one entry per pack in cecha, at the same index, and sums to 1:
// 0.5 + 0.5 for the two spoilers, 0.5 + 0.3 + 0.2 for the three wheel sets.
randomizer.cecha = new[]
{
    new _ATS_Pojazd_cecha { nazwa = "spojler", prawdopodobienstwo = new[] { 0.5f, 0.5f },
        cecha = new[] { Pack(template, "spojler_niski"), Pack(template, "spojler_wysoki") } },
    new _ATS_Pojazd_cecha { nazwa = "felgi", prawdopodobienstwo = new[] { 0.5f, 0.3f, 0.2f },
        cecha = new[] { Pack(template, "felgi_stalowe_L", "felgi_stalowe_P"), Pack(template, "felgi_alu_L", "felgi_alu_P"), Pack(template, "felgi_sport_L", "felgi_sport_P") } },
};
randomizer.material = new[] { new _ATS_Pojazd_material { element = new[] { Shape("szyby", template, Mat("szyba")) },
    baza_materialow = new _ATS_pojazd_pakiet_materialow { material = new[] { Mat("szyba_przyciemniana"), Mat("szyba_przezroczysta"), Mat("szyba_lustrzana") } } } };
randomizer.czesci = System.Enum.GetNames(typeof(_PRL_Item)).Select(n => Make(n, template).transform).ToArray();
var example = Make("przyklad").AddComponent<Przykladowe_uzycie>();
example.wzor_samochodu = template;
example.docelowe = new[] { Make("miejsce_1").transform, Make("miejsce_2").transform };

// Plates: the generator and two plates of eight glyphs.
var plates = Make("tablice").AddComponent<_GeneratorTablicRejestracyjnych>();
// Plate passes these to Cell as steps: a letter glyph with x offset 0.09375 gives cell 3, printed
// 'D', and a digit glyph with x offset 0.4 gives 4.
plates.fd_litera = 1f / 32f;
plates.fd_cyfra = 0.1f;
plates.poprzednia = new _rejestracja_nr();
Material glyphs = Mat("znaki_tablicy");
Transform[] plate = new[] { "tablica_przod", "tablica_tyl" }.Select(n =>
{
    GameObject p = Make(n);
    for (int i = 0; i < 8; i++) Shape("znak_" + i, p, glyphs);
    return p.transform;
}).ToArray();

// On-board computer: boot sound on its object, self-test sound on the panel, letters under it.
AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);
GameObject computerObject = Make("komputer");
computerObject.AddComponent<AudioSource>().clip = Clip("bip");
GameObject panel = Make("panel", computerObject);
panel.AddComponent<AudioSource>().clip = Clip("test");
GameObject letters = Make("litery", panel);
var computer = computerObject.AddComponent<_Kopmuter_pokladowy>();
computer.wzor_litery = Shape("litera", null, Mat("czcionka"), active: false);
computer.startuj = true;

// Clock.
GameObject clockObject = Make("zegar");
var clock = clockObject.AddComponent<_PRL_zegar>();
clock.wskazowka_godzina = Make("godzinowa", clockObject).transform;
clock.wskazowka_minuta = Make("minutowa", clockObject).transform;
clock.wskazowka_sekuda = Make("sekundowa", clockObject).transform;

// Explosion demo, the camera that sees it, and the FPS counter.
GameObject demo = Make("demo_wybuchow");
demo.AddComponent<ExplosionDemoReactivator>().TimeDelayToReactivate = 3;
GameObject blast = Make("wybuch", demo);
// demo sits unrotated at the origin, so while nothing moves them the blast is at (0, 1, 5) in the
// world and the check below sees toCamera = (4, 1, -11).
blast.transform.localPosition = new Vector3(0, 1, 5);
Light light = blast.AddComponent<Light>();
blast.AddComponent<ExplosionsLightCurves>();
blast.AddComponent<MeshRenderer>().sharedMaterial = Mat("wybuch");
blast.AddComponent<ExplosionsShaderQueue>();
blast.AddComponent<ExplosionsBillboardOnRenderObject>();
blast.AddComponent<ExplosionsParticleSystemScaler>();
GameObject cameraObject = Make("kamera");
cameraObject.transform.localPosition = new Vector3(4, 2, -6);
// While this camera and stara_kamera are both enabled and active, each frame sends
// OnWillRenderObject twice, once with each as Camera.current, this one first since it was made
// first.
cameraObject.AddComponent<Camera>();
Make("licznik_fps").AddComponent<ExplosionsFPS>();

// Game flow: the map and menu, the end of the game with its fading caption, Escape and exit.
GameObject map = Make("mapa", active: false), menu = Make("menu");
var game = Make("gra").AddComponent<_gra>();
game.mapa = map;
game.do_disablowania = menu;
GameObject oldCamera = Make("stara_kamera");
oldCamera.layer = 5;
oldCamera.transform.localPosition = new Vector3(-8, 0, 0);
oldCamera.AddComponent<Camera>();
// newScreen starts inactive and caption is made under it, so the fader on caption gets no Awake or
// OnEnable until newScreen is activated.
GameObject oldScreen = Make("ekran_gry"), newScreen = Make("ekran_konca", active: false), room2 = Make("pokoj_2", active: false);
GameObject caption = Make("napis_koniec", newScreen);
caption.AddComponent<TextMeshPro>();
caption.AddComponent<fader>().dlugosc = 3;
var end = Make("koniec_gry").AddComponent<_zakoncz_gre>();
end.stara_kamera = oldCamera;
end.stary_ekran = oldScreen;
end.nowy_ekran = newScreen;
end.pokoj2 = room2;
Make("wyjscie").AddComponent<escape>();
Make("przycisk_wyjscia").AddComponent<_exit_demo>();
Make("znak_poziomy").AddComponent<_znak_poziomy_rodzaj>();

void Print(string s) => System.Console.WriteLine(s);
string Indent(string s) => "    " + s.TrimEnd('\n').Replace("\n", "\n    ");
string Vehicle(Transform target)
{
    var v = target.GetChild(0).GetComponent<_ATS_pojazd_randomizer>();
    Transform t = v.transform;
    string parts = string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name));
    // Surfaces are read through material, which gives a renderer its own copy of a shared material
    // if it has none yet, so printing can split karoseria and maska apart; the glass is read
    // through sharedMaterial.
    return $"{t.name} under {target.name}\n{Indent(v.Get_Vechicle_String())}\n    colours: "
        + string.Join(" ", v.losowe_kolory[0].powierzchnie.Select(p => p.GetComponent<Renderer>().material.color))
        + $"\n    glass: {v.material[0].element[0].GetComponent<Renderer>().sharedMaterial.name}\n    parts left: {parts}";
}
// A glyph's cell in its texture strip, read back from its texture offset.
float Cell(Transform glyph, float step) => System.MathF.Round(glyph.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x / step);
// A letter whose glyph object is inactive is left out, so a plate can show fewer than three; 'A'
// plus the cell gives 'A' for 0 and 'D' for 3, and the five digit cells print as numbers.
string Plate(Transform t)
{
    string text = "";
    for (int i = 0; i < 3; i++)
        if (t.GetChild(i).gameObject.activeSelf) text += (char)('A' + Cell(t.GetChild(i), plates.fd_litera));
    text += " ";
    for (int i = 3; i < 8; i++) text += Cell(t.GetChild(i), plates.fd_cyfra);
    return $"{t.name}: {text}";
}

// First frame: every Start runs; Przykladowe_uzycie builds one vehicle under each target.
Player.Frame(dt);
Print("== Vehicles (built by Przykladowe_uzycie.Start)");
foreach (Transform target in example.docelowe) Print(Vehicle(target));
string text = example.docelowe[0].GetChild(0).GetComponent<_ATS_pojazd_randomizer>().Get_Vechicle_String();
Transform rebuiltTarget = Make("miejsce_3").transform;
randomizer.Zbuduj_pojazd_ze_string(rebuiltTarget, text);
// Behaviours that the call creates are awoken at once, since Instantiate, AddComponent and
// SetActive refresh the object, but get Start only inside a frame, so one frame is played before
// printing.
Player.Frame(dt);
Print("rebuilt from the first vehicle's text with Zbuduj_pojazd_ze_string:");
Print(Vehicle(rebuiltTarget));
// The template has 11 named children (two surfaces, two spoilers, six wheels, the glass) plus one
// per _PRL_Item name; paint prints RGBA(1.00, 1.00, 1.00, 1.00) unless something set its colour.
Print($"template untouched: active {template.activeSelf}, {template.transform.childCount} children, paint {paint.color}");

Print("\n== Palette (Save)");
string paletteFile = Path.Combine(Path.GetTempPath(), "paleta.txt");
palette.Save(paletteFile);
Print(File.ReadAllText(paletteFile).TrimEnd());
Print("button colours: " + string.Join(" ", palette.button.Select(b => b.colors.normalColor)));

Print("\n== Plates");
plates.wymien_pakiet_tablic(plate, -1);
Print("wymien_pakiet_tablic(plates, -1):");
foreach (Transform t in plate) Print("    " + Plate(t));

// Each sample plays up to an absolute time: after the two frames above Time.time is 2/60, so the
// first Play covers about 0.467 s, rounds that to 28 frames and stops at 30/60 = 0.5 s.
float[] lightAt = { 0.5f, 1.5f, 2.5f, 3.5f, 4.5f };
string intensities = "";
foreach (float moment in lightAt)
{
    Player.Play(moment - Time.time, dt);
    intensities += $" t={Time.time:0.0}s: {light.intensity:0.00}";
}
Player.Play(10 - Time.time, dt);
plates.wymien_pakiet_tablic(plate, true, true, false);
Print("wymien_pakiet_tablic(plates, true, true, false):");
foreach (Transform t in plate) Print("    " + Plate(t));

Print("\n== Explosion demo");
Print("light intensity:" + intensities);
Print($"render queue of the explosion's material after the reactivations: {blast.GetComponent<Renderer>().sharedMaterial.renderQueue}");
// The blast's +z in world space; facing is the cosine of the angle between it and the way to the
// camera, and 0.999 allows about 2.6 degrees.
Vector3 forward = blast.transform.rotation * new Vector3(0, 0, 1);
Vector3 toCamera = cameraObject.transform.position - blast.transform.position;
float facing = (forward.x * toCamera.x + forward.y * toCamera.y + forward.z * toCamera.z)
    / System.MathF.Sqrt(toCamera.x * toCamera.x + toCamera.y * toCamera.y + toCamera.z * toCamera.z);
Print($"billboard forward {forward}, toward the camera {toCamera}: {(facing > 0.999f ? "faces it" : "does not face it")}");
Print("GUI: " + string.Join(", ", GUI.labels));

Player.Play(32 - Time.time, dt);
Print("\n== On-board computer screen at t=" + Time.time.ToString("0.0") + "s");
var rows = Enumerable.Range(0, letters.transform.childCount).Select(i => letters.transform.GetChild(i))
    .GroupBy(l => System.MathF.Round(l.localPosition.y * 100)).OrderByDescending(g => g.Key);
foreach (var row in rows)
{
    var line = new char[16];
    System.Array.Fill(line, ' ');
    foreach (Transform l in row)
    {
        // Column 0 is at x = 0.7 and each 0.1 further left is one column on: x = 0.5 gives column
        // 2 and x = -0.8 column 15, the last of the 16.
        int column = (int)System.MathF.Round((0.7f - l.localPosition.x) / 0.1f);
        line[column] = (char)('A' + Cell(l, 0.03125f));
    }
    Print($"    |{new string(line)}|");
}

Print("\n== Clock");
Vector3 h = clock.wskazowka_godzina.localEulerAngles, m = clock.wskazowka_minuta.localEulerAngles, s = clock.wskazowka_sekuda.localEulerAngles;
// The dial reading takes 30 degrees per hour and 6 per minute or second, cut to whole steps: an
// hour hand at 95 degrees reads 03, a minute hand at 183 degrees reads 30.
Print($"hands at {h.z:0.0}, {m.z:0.0}, {s.z:0.0} degrees: {(int)(h.z / 30):00}:{(int)(m.z / 6):00}:{(int)(s.z / 6):00} on the dial; now {System.DateTime.Now:HH:mm:ss}");

Print("\n== Game flow");
string Active() => $"map {map.activeSelf}, menu {menu.activeSelf}, old screen {oldScreen.activeSelf}, new screen {newScreen.activeSelf}, room 2 {room2.activeSelf}, old camera {oldCamera.activeSelf}";
Print("before Zakoncz_gre: " + Active());
end.Zakoncz_gre();
Print("after Zakoncz_gre:  " + Active());
string alphas = "";
float ended = Time.time;
foreach (float moment in new[] { 0.5f, 2f, 3.5f, 4.5f })
{
    Player.Play(ended + moment - Time.time, dt);
    alphas += $" +{moment}s: {(caption.activeSelf ? caption.GetComponent<TextMeshPro>().color.a.ToString("0.00") : "off")}";
}
Print("fader alpha:" + alphas);
Input.PressKey(KeyCode.Escape);
// Play checks isPlaying before each frame, so it stops early once the application quits, and
// Time.time then tells when that was.
Player.Play(60, dt);
Print($"Escape pressed: the player is {(Application.isPlaying ? "still playing" : "stopped")} at t={Time.time:0.0}s");
