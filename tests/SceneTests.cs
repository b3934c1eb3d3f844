/*
 * Builds licence plates, a computer panel and a clock out of bare objects, runs frames, and checks
 * what the components under test put on screen. Plate() makes eight glyph children, and Glyph
 * reads the x offset of a child's own material texture. Every glyph check therefore compares
 * positions in a texture strip: a letter sits at fd_litera times its distance from 'A' (65), and a
 * digit at fd_cyfra times its value. Generator sets those two steps and an empty previous
 * registration, then runs one frame before handing the generator back.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class SceneTests
{
    public SceneTests() => Player.Clear();

    static GameObject Child(GameObject parent, string name)
    {
        var g = new GameObject(name);
        g.transform.parent = parent.transform;
        return g;
    }

    static Transform Plate()
    {
        var plate = new GameObject("tablica");
        for (int i = 0; i < 8; i++) Child(plate, "znak").AddComponent<MeshRenderer>().sharedMaterial = new Material();
        return plate.transform;
    }

    /// <summary>
    /// Renderer.material gives each renderer its own instance, so every glyph can hold a different
    /// offset even though Plate() gives them separate materials anyway.
    /// </summary>
    static float Glyph(Transform t) => t.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x;
    static float Offset(Transform t, int i) => Glyph(t.GetChild(i));

    static _GeneratorTablicRejestracyjnych Generator()
    {
        var g = new GameObject("generator").AddComponent<_GeneratorTablicRejestracyjnych>();
        g.fd_litera = 1f / 32;
        g.fd_cyfra = 0.1f;
        g.poprzednia = new _rejestracja_nr();
        Player.Frame(0.02f);
        return g;
    }

    [Fact]
    public void Plates_ShowProvinceCountyAndDigits()
    {
        _GeneratorTablicRejestracyjnych g = Generator();
        var plates = new[] { Plate(), Plate() };
        // Province 12 puts 'S' on glyph 0, and glyph 1 shows the first letter of the county stored
        // in poprzednia.powiat. Glyphs 3 to 7 show the five stored digits, which must match on
        // both plates.
        g.wymien_pakiet_tablic(plates, 12);
        string county = g.wojewodztwo[12].nazwa[g.poprzednia.powiat];
        foreach (Transform t in plates)
        {
            Assert.Equal(g.fd_litera * ('S' - 65), Offset(t, 0));
            Assert.Equal(g.fd_litera * (county[0] - 65), Offset(t, 1));
            for (int i = 0; i < 5; i++) Assert.Equal(g.fd_cyfra * g.poprzednia.cyfra[i], Offset(t, 3 + i));
        }
    }

    [Fact]
    public void Plates_OneLetterCountyHidesChild2_RepeatShowsTheLastPlate_NullDoesNothing()
    {
        _GeneratorTablicRejestracyjnych g = Generator();
        Transform t = Plate();
        // Powiat 0 is a one-letter county, so child 2 is hidden and glyph 0 moves to x 0.196. With
        // a two-letter county child 2 is shown and glyph 0 sits at 0.204.
        g.poprzednia = new _rejestracja_nr { wojewodztwo = 12, powiat = 0, cyfra = new[] { 1, 2, 3, 4, 5 } };
        g.wymien_pakiet_tablic(new[] { t }, true, true, true);
        Assert.False(t.GetChild(2).gameObject.activeSelf);
        Assert.Equal(0.196f, t.GetChild(0).localPosition.x);
        Assert.Equal(g.fd_litera * ('B' - 65), Offset(t, 1));
        // Child 7 shows the last digit, 5, so with fd_cyfra 0.1 its offset is 0.5.
        Assert.Equal(g.fd_cyfra * 5, Offset(t, 7));

        g.poprzednia.powiat = 6; // "JZ"
        g.wymien_pakiet_tablic(new[] { t }, true, true, true);
        Assert.True(t.GetChild(2).gameObject.activeSelf);
        Assert.Equal(0.204f, t.GetChild(0).localPosition.x);
        Assert.Equal(g.fd_litera * ('Z' - 65), Offset(t, 2));

        // A null plate set with the third flag false must leave the stored digits unchanged.
        g.wymien_pakiet_tablic(null, true, true, false);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, g.poprzednia.cyfra);
    }

    [Fact]
    public void WymienRejestracje_KeepsTheProvinceUnlessAnother_RedrawsItForAllPoland()
    {
        _GeneratorTablicRejestracyjnych g = Generator();
        g.poprzednia.wojewodztwo = 7;
        for (int i = 0; i < 20; i++)
        {
            // With the second argument false, the province stays 7 through 20 draws, and powiat
            // stays inside that province's county list.
            g.wymien_rejestracje(true, false);
            Assert.Equal(7, g.poprzednia.wojewodztwo);
            Assert.InRange(g.poprzednia.powiat, 0, g.wojewodztwo[7].nazwa.Length - 1);
        }
        // The query is lazy. Distinct().Count() runs it once, which makes 40 draws with the second
        // argument true, and those draws must give at least 8 different provinces.
        var provinces = Enumerable.Range(0, 40).Select(i => { g.wymien_rejestracje(true, true); return g.poprzednia.wojewodztwo; });
        Assert.True(provinces.Distinct().Count() >= 8);
    }

    [Fact]
    public void Computer_BootsSelfTestsTypesTheMessage_AndSwitchesOff()
    {
        var root = new GameObject("komputer");
        AudioSource boot = root.AddComponent<AudioSource>();
        // AudioClip.Create takes a length in samples and a frequency. The boot clip is 100 samples
        // at 100 Hz, 1 s long. The test clip is 6000 samples, 60 s long, so it is still playing
        // when the computer is switched off.
        boot.clip = AudioClip.Create("bip", 100, 1, 100, false);
        GameObject panel = Child(root, "panel");
        AudioSource test = panel.AddComponent<AudioSource>();
        test.clip = AudioClip.Create("test", 6000, 1, 100, false);
        Transform letters = Child(panel, "litery").transform;
        var computer = root.AddComponent<_Kopmuter_pokladowy>();
        computer.wzor_litery = new GameObject("litera");
        computer.wzor_litery.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        Player.Frame(0.02f);
        // Before wlacz the panel is flattened: width 0 and height 0.01.
        Assert.Equal(new Vector3(0, 0.01f, 1), panel.transform.localScale);

        computer.wlacz();
        // 0.6 s after wlacz the panel is fully open, one letter has been placed at 26 steps of
        // 1/32, and ekran is still 0.
        Player.Play(0.6f, 0.02f);
        Assert.Equal(new Vector3(1, 1, 1), panel.transform.localScale);
        Assert.Equal(1, letters.childCount);
        Assert.Equal(26 * 0.03125f, Offset(letters, 0));
        Assert.True(boot.isPlaying);
        Assert.Equal(0, computer.ekran);

        Player.Play(1, 0.02f);
        Assert.Equal(1, computer.ekran);
        Assert.True(test.isPlaying);
        Assert.Equal("SELF TEST".Length, letters.childCount);

        Player.Play(30, 0.02f);
        Assert.Equal(2, computer.ekran);
        // Takes the letters at y 0 with the largest x first. Each glyph offset divided by 1/32 and
        // rounded gives the letter's index from 'A'; the rounding absorbs float error in the
        // division.
        string firstRow = new string(Enumerable.Range(0, letters.childCount).Select(letters.GetChild)
            .Where(l => l.localPosition.y == 0).OrderByDescending(l => l.localPosition.x)
            .Select(l => (char)('A' + System.MathF.Round(Glyph(l) / 0.03125f))).ToArray());
        Assert.Equal("NIECHCEMALE", firstRow);
        Assert.Equal(62, letters.childCount);
        // The key sound ends with the last letter.
        Player.Play(2, 0.02f);
        Assert.False(boot.isPlaying);

        Assert.True(test.isPlaying);
        computer.wylacz();
        Assert.False(test.isPlaying);
        // The shrink starts from fully open.
        Player.Frame(0.02f);
        // One frame after wylacz the width is still 1 and the height above 0.9. A second later the
        // panel is back to the flattened scale.
        Assert.Equal(1, panel.transform.localScale.x);
        Assert.True(panel.transform.localScale.y > 0.9f);
        Player.Play(1, 0.02f);
        Assert.Equal(new Vector3(0, 0.01f, 1), panel.transform.localScale);

        computer.wlacz();
        Player.Play(0.6f, 0.02f);
        Assert.True(boot.isPlaying);
        // wylacz during a second boot also stops the boot sound, not only the test sound.
        computer.wylacz();
        Assert.False(boot.isPlaying);
    }

    /// <summary>
    /// Returns the shortest angular distance in degrees, from 0 to 180. Adding 540 keeps the %
    /// operand positive for the angles used here. Example: a 350, b 10 gives 340 + 540 = 880, 880 %
    /// 360 = 160, minus 180 = -20, so 20.
    /// </summary>
    static float Angle(float a, float b) => System.Math.Abs((a - b + 540) % 360 - 180);

    [Fact]
    public void Clock_HandsShowTheTimeOfDay()
    {
        var clock = new GameObject("zegar").AddComponent<_PRL_zegar>();
        clock.wskazowka_godzina = Child(clock.gameObject, "h").transform;
        clock.wskazowka_minuta = Child(clock.gameObject, "m").transform;
        clock.wskazowka_sekuda = Child(clock.gameObject, "s").transform;
        Player.Frame(0.02f);
        System.DateTime now = System.DateTime.Now;
        // The hour hand turns 30 degrees per hour plus the minute fraction, and hours up to 23
        // wrap through Angle. The minute and second hands turn 6 degrees per unit. DateTime.Now is
        // read after the frame, so the second hand gets the wider 2 degree tolerance.
        Assert.True(Angle(30 * (now.Hour + now.Minute / 60f), clock.wskazowka_godzina.localEulerAngles.z) < 0.5f);
        Assert.True(Angle(6 * (now.Minute + now.Second / 60f), clock.wskazowka_minuta.localEulerAngles.z) < 0.5f);
        Assert.True(Angle(6 * (now.Second + now.Millisecond / 1000f), clock.wskazowka_sekuda.localEulerAngles.z) < 2f);
    }
}
