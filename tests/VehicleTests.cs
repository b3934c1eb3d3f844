/*
 * Tests the command parser and the random vehicle builder. Run keeps calling Parsuj on one text,
 * passing the position by ref so each call carries on where the last one stopped, and returns
 * every result up to the -2 end marker. Template builds an inactive vehicle with a three-colour
 * palette, three painted surfaces, two weighted traits, one material slot and one child per
 * _PRL_Item name. The builder tests copy it under targets and compare the copies' traits, colours,
 * materials and saved strings with the template's. Test parallelism is turned off for the whole
 * assembly because every test shares one scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VehicleTests
{
    public VehicleTests() => Player.Clear();

    static int[] Run(AEE_Parser parser, string text)
    {
        int p = 0;
        var found = new System.Collections.Generic.List<int>();
        int x;
        // The do-while also records the final -2, so every expected array ends with it. Run stops
        // only when -2 comes back.
        do found.Add(x = parser.Parsuj(text, ref p)); while (x != -2);
        return found.ToArray();
    }

    [Fact]
    public void Parsuj_GivesFileLineNumbersCommentNumberUnknownAndEnd()
    {
        var parser = new GameObject("parser").AddComponent<AEE_Parser>();
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "JEDZ\r\nSTOP\r\nSKRET\r\n");
        // The file's lines make JEDZ 0, STOP 1 and SKRET 2. Traced below: STOP gives 1, 12 gives
        // -4, the comment gives -3, JEDZ 0, SKRET 2, and the end of text -2.
        parser.Laduj_program(file);
        // The newline after a comment reads as an unknown word; in XYZ each character reads -1.
        Assert.Equal(new[] { 1, -4, -3, -1, 0, -1, -1, -1, 2, -2 }, Run(parser, "STOP 12\n// uwaga\nJEDZ XYZ SKRET"));
    }

    [Fact]
    public void Parsuj_TellsApartCommandsThatShareAPrefix()
    {
        var parser = new GameObject("parser").AddComponent<AEE_Parser>();
        parser.Laduj_program_txt("ABC\r\nAB\r\nBA\r\nAC\r\n");
        Assert.Equal(new[] { 0, 1, 2, 3, -1, -1, -1, -1, -2 }, Run(parser, "ABC AB BA AC BC AXB ABX"));
    }

    [Fact]
    public void Numbers_AndStrings_AreRead()
    {
        var parser = new GameObject("parser").AddComponent<AEE_Parser>();
        int p = 0;
        Assert.Equal(3.25, parser.Liczbad("3.25 ", ref p), 6);
        p = 0;
        Assert.Equal(-0.5f, parser.Liczbaf("-0.5", ref p), 6);
        p = 0;
        // Liczbad accepts a comma as well as a dot as the decimal separator.
        Assert.Equal(7.5, parser.Liczbad("7,5", ref p), 6);
        p = 0;
        // A lone minus sign with no digits reads as 0.
        Assert.Equal(0, parser.Liczbad("-", ref p));
        p = 0;
        // Liczbai skips the leading x and the space and stops at the semicolon.
        Assert.Equal(-42, parser.Liczbai("x -42;", ref p));
        p = 0;
        // With true, Get_string stops at a space and moves p past the word, so the next call
        // returns the following word. With false, it reads through spaces up to the semicolon.
        Assert.Equal("ab", parser.Get_string("  ab cd;ef", ref p, true));
        Assert.Equal("cd", parser.Get_string("  ab cd;ef", ref p, true));
        p = 0;
        Assert.Equal("ab cd", parser.Get_string("  ab cd;ef", ref p, false));
    }

    /// <summary>
    /// Wraps one object as a trait option that holds a single object.
    /// </summary>
    static _ATS_GameObject_pack Pack(GameObject g) => new _ATS_GameObject_pack { ob = new[] { g } };

    /// <summary>An inactive template: three painted surfaces, traits "dach" (picks 1) and "felgi" (picks 2).</summary>
    static _ATS_pojazd_randomizer Template(out _ATS_pojazd_color_pack palette)
    {
        var template = new GameObject("auto");
        template.SetActive(false);
        var r = template.AddComponent<_ATS_pojazd_randomizer>();
        r.parser = template.AddComponent<AEE_Parser>();
        palette = new GameObject("paleta").AddComponent<_ATS_pojazd_color_pack>();
        palette.kolor = new[] { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1) };
        palette.button = palette.kolor.Select(k => new GameObject("przycisk").AddComponent<Button>()).ToArray();
        var paint = new Material();
        GameObject Child(string name)
        {
            var g = new GameObject(name);
            g.transform.parent = template.transform;
            return g;
        }
        GameObject Surface(string name)
        {
            GameObject g = Child(name);
            // The three surfaces share one Material. The builder test checks that it stays white,
            // so colour has to go onto per-renderer instances.
            g.AddComponent<MeshRenderer>().sharedMaterial = paint;
            return g;
        }
        r.losowe_kolory = new[] { new _ATS_ColorPack2 { pakiet_kolorow = palette, powierzchnie = new[] { Surface("a"), Surface("b"), Surface("c") } } };
        // Each trait puts its whole weight on one option, option 1 for dach and option 2 for
        // felgi, so every build picks the same options.
        r.cecha = new[]
        {
            new _ATS_Pojazd_cecha { nazwa = "dach", prawdopodobienstwo = new[] { 0f, 1f }, cecha = new[] { Pack(Child("dach0")), Pack(Child("dach1")) } },
            new _ATS_Pojazd_cecha { nazwa = "felgi", prawdopodobienstwo = new[] { 0f, 0f, 1f }, cecha = new[] { Pack(Child("f0")), Pack(Child("f1")), Pack(Child("f2")) } },
        };
        r.material = new[] { new _ATS_Pojazd_material { element = new[] { Surface("szyba") },
            baza_materialow = new _ATS_pojazd_pakiet_materialow { material = new[] { new Material { name = "ciemna" } } } } };
        // Adds one child per _PRL_Item name, in enum order, so Get_Item can look a part up by
        // name.
        r.czesci = System.Enum.GetNames(typeof(_PRL_Item)).Select(n => Child(n).transform).ToArray();
        return r;
    }

    static Color Colour(GameObject g) => g.GetComponent<Renderer>().material.color;

    [Fact]
    public void Przykladowe_uzycie_BuildsARandomCopyUnderEachTarget()
    {
        _ATS_pojazd_randomizer template = Template(out var palette);
        var use = new GameObject("przyklad").AddComponent<Przykladowe_uzycie>();
        use.wzor_samochodu = template.gameObject;
        use.docelowe = new[] { new GameObject("t1").transform, new GameObject("t2").transform };
        Player.Frame(0.02f);
        foreach (Transform target in use.docelowe)
        {
            var car = target.GetChild(0).GetComponent<_ATS_pojazd_randomizer>();
            Assert.NotSame(template, car);
            GameObject[] options = car.cecha.SelectMany(c => c.cecha).Select(p => p.ob[0]).ToArray();
            // A Unity object converts to false once it is destroyed. The flags therefore mean
            // dach0, f0 and f1 were removed from the copy, while dach1 and f2 remain.
            Assert.Equal(new[] { false, true, false, false, true }, options.Select(o => (bool)o));
            // kolory_backup[0] holds the palette index drawn for this colour set, and all three
            // surfaces must carry that colour.
            Vector3 k = palette.kolor[car.kolory_backup[0]];
            Assert.All(car.losowe_kolory[0].powierzchnie, s => Assert.Equal(new Color(k.x, k.y, k.z), Colour(s)));
            Assert.Same(car.transform, car.losowe_kolory[0].powierzchnie[2].transform.parent);
            Assert.Equal("ciemna", car.material[0].element[0].GetComponent<Renderer>().sharedMaterial.name);
            Transform stop = car.Get_Item(_PRL_Item.swiatla_stop);
            Assert.Equal("swiatla_stop", stop.name);
            Assert.Same(car.transform, stop.parent);
        }
        // Building must leave the template untouched: still inactive, still white, and with all
        // its trait options kept and active.
        Assert.False(template.gameObject.activeSelf);
        Assert.Equal(Color.white, template.losowe_kolory[0].powierzchnie[0].GetComponent<Renderer>().sharedMaterial.color);
        Assert.All(template.cecha.SelectMany(c => c.cecha), p => Assert.True(p.ob[0] && p.ob[0].activeSelf));
    }

    [Fact]
    public void VehicleString_RebuildsTheSameTraitsAndColours()
    {
        _ATS_pojazd_randomizer template = Template(out _);
        _ATS_pojazd_randomizer car;
        // The build is repeated until the colour index is not 0, so the round trip cannot pass
        // just because a default 0 was read back.
        do
        {
            var target = new GameObject("t").transform;
            template.Zbuduj_pojazd(target);
            car = target.GetChild(0).GetComponent<_ATS_pojazd_randomizer>();
        } while (car.kolory_backup[0] == 0);
        Player.Frame(0.02f);
        string text = car.Get_Vechicle_String();
        // The string has one line for the colour index, then one line per trait giving its name
        // and picked option.
        Assert.Equal($"colour {car.kolory_backup[0]}\ndach 1\nfelgi 2\n", text);

        var again = new GameObject("t2").transform;
        template.Zbuduj_pojazd_ze_string(again, text);
        Player.Frame(0.02f);
        var copy = again.GetChild(0).GetComponent<_ATS_pojazd_randomizer>();
        Assert.Equal(text, copy.Get_Vechicle_String());
        // All surfaces share the drawn colour, so surface 2 of the copy must match surface 0 of
        // the first car.
        Assert.Equal(Colour(car.losowe_kolory[0].powierzchnie[0]), Colour(copy.losowe_kolory[0].powierzchnie[2]));
        Assert.True(copy.cecha[1].cecha[2].ob[0] && copy.cecha[1].cecha[2].ob[0].activeInHierarchy);
        // Options that were not picked are destroyed in the rebuilt copy as well.
        Assert.False(copy.cecha[1].cecha[0].ob[0]);
        Assert.False(template.gameObject.activeSelf);
    }

    [Fact]
    public void Cecha_WeightsThatRunOutLeaveNone_OdbakapujSelectsTheStoredOption()
    {
        var options = new[] { new GameObject("o0"), new GameObject("o1") };
        // When every weight is 0 nothing is picked: last_selected becomes -1 and both options are
        // hidden.
        var trait = new _ATS_Pojazd_cecha { cecha = options.Select(Pack).ToArray(), prawdopodobienstwo = new[] { 0f, 0f } };
        trait.Wybierz();
        Assert.Equal(-1, trait.last_selected);
        Assert.All(options, o => Assert.False(o.activeSelf));
        // Odbakapuj uses last_selected alone, showing option 1 and hiding option 0.
        trait.last_selected = 1;
        trait.Odbakapuj();
        Assert.False(options[0].activeSelf);
        Assert.True(options[1].activeSelf);
    }

    [Fact]
    public void ColourPack_SavesOneLineAColour_AndColoursItsButtons()
    {
        var pack = new GameObject("paleta").AddComponent<_ATS_pojazd_color_pack>();
        pack.kolor = new[] { new Vector3(1, 0.5f, 0), new Vector3(0, 0, 1) };
        pack.color_name = new[] { "pomaranczowy", "niebieski" };
        pack.button = new[] { new GameObject("b0").AddComponent<Button>(), new GameObject("b1").AddComponent<Button>() };
        Player.Frame(0.02f);
        ColorBlock c = pack.button[0].colors;
        // normalColor is the palette colour times 0.8 with alpha 0.5. highlightedColor and
        // selectedColor use the colour at full strength and alpha 1.
        Assert.Equal(new Color(0.8f, 0.4f, 0, 0.5f), c.normalColor);
        Assert.Equal(new Color(1, 0.5f, 0), c.highlightedColor);
        Assert.Equal(new Color(1, 0.5f, 0), c.selectedColor);
        Assert.Equal(new Color(0, 0, 0.8f, 0.5f), pack.button[1].colors.normalColor);

        string file = Path.GetTempFileName();
        pack.Save(file);
        // Each line is "r g b name" followed by \n\r. The 0.5 is formatted with the current
        // culture, which is why the expected text interpolates it rather than writing it out.
        Assert.Equal($"1 {0.5f} 0 pomaranczowy\n\r0 0 1 niebieski\n\r", File.ReadAllText(file));
    }
}
