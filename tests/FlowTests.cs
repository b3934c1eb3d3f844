/*
 * Drives game-flow and effect components frame by frame through Player, then checks the object
 * states they leave behind. Player.Frame runs one frame of the given length, and Player.Play is
 * called with a total time and a step. Each test starts from a cleared player, so objects from
 * other tests get no frames. The assertions read active flags, text alpha, light intensity, GUI
 * labels and material render queues after those steps.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class FlowTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this clears the shared scene before every
    /// test.
    /// </summary>
    public FlowTests() => Player.Clear();

    [Fact]
    public void Game_ShowsTheMap_EndSwapsScreens_EscapeAndExitQuit()
    {
        GameObject map = new GameObject("mapa"), menu = new GameObject("menu");
        map.SetActive(false);
        var game = new GameObject("gra").AddComponent<_gra>();
        game.mapa = map;
        game.do_disablowania = menu;
        // A second _gra with its own mapa is added before the first frame, yet the first _gra's
        // mapa must still be shown and its do_disablowania hidden.
        new GameObject("gra2").AddComponent<_gra>().mapa = new GameObject("mapa2");
        Player.Frame(0.02f);
        Assert.True(map.activeSelf);
        Assert.False(menu.activeSelf);

        var end = new GameObject("koniec").AddComponent<_zakoncz_gre>();
        end.stara_kamera = new GameObject("kamera");
        end.stary_ekran = new GameObject("ekran");
        end.nowy_ekran = new GameObject("nowy");
        end.pokoj2 = new GameObject("pokoj2");
        end.nowy_ekran.SetActive(false);
        end.pokoj2.SetActive(false);
        // Expected result: the old camera and old screen are off, the new screen and pokoj2 are
        // on, and the component's own object is switched off. The array below checks them in that
        // order.
        end.Zakoncz_gre();
        Assert.Equal(new[] { false, false, true, true, false },
            new[] { end.stara_kamera.activeSelf, end.stary_ekran.activeSelf, end.nowy_ekran.activeSelf, end.pokoj2.activeSelf, end.gameObject.activeSelf });

        new GameObject("escape").AddComponent<escape>();
        // A frame with no key held must leave the game running, so quitting depends on the Escape
        // press and not on the component simply existing.
        Player.Frame(0.02f);
        Assert.True(Application.isPlaying);
        Input.PressKey(KeyCode.Escape);
        Player.Frame(0.02f);
        Assert.False(Application.isPlaying);

        Player.Clear();
        // Exit_Demo is called directly, with no frame after it, and must stop
        // Application.isPlaying by itself.
        new GameObject("exit").AddComponent<_exit_demo>().Exit_Demo(0);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void Fader_RisesHoldsFallsAndTurnsOff()
    {
        var caption = new GameObject("napis");
        TextMeshPro text = caption.AddComponent<TextMeshPro>();
        // Worked values with dlugosc 3: alpha is 0.4 after 0.5 s, 1 after 2 s and 0.5 after 3.5 s,
        // and the object is switched off after 4.5 s.
        caption.AddComponent<fader>().dlugosc = 3;
        Player.Play(0.5f, 0.1f);
        Assert.Equal(0.4f, text.color.a, 3);
        Player.Play(1.5f, 0.1f);
        Assert.Equal(1f, text.color.a, 3);
        Player.Play(1.5f, 0.1f);
        Assert.Equal(0.5f, text.color.a, 3);
        Assert.True(caption.activeSelf);
        Player.Play(1, 0.1f);
        Assert.False(caption.activeSelf);
    }

    [Fact]
    public void Reactivator_RestartsTheLightCurve_WhichStopsAfterItsTime()
    {
        var demo = new GameObject("demo");
        // TimeDelayToReactivate 3 restarts the child's curve every 3 s. The curve lasts
        // GraphTimeMultiplier 2 s and is scaled by GraphIntensityMultiplier 4, so its peak
        // intensity is 4.
        demo.AddComponent<ExplosionDemoReactivator>().TimeDelayToReactivate = 3;
        var blast = new GameObject("wybuch");
        blast.transform.parent = demo.transform;
        Light light = blast.AddComponent<Light>();
        var curve = blast.AddComponent<ExplosionsLightCurves>();
        curve.GraphTimeMultiplier = 2;
        curve.GraphIntensityMultiplier = 4;
        Assert.Equal(0, light.intensity);
        Player.Play(1.1f, 0.1f);                   // the first reactivation ran in the first frame
        Assert.Equal(2, light.intensity, 3);       // the curve at 1 s of 2, times 4
        Player.Play(1.5f, 0.1f);
        Assert.Equal(4, light.intensity, 3);
        // By now the 2 s curve has run out, so the zeroed intensity must stay 0 until the next
        // reactivation.
        light.intensity = 0;
        Player.Frame(0.1f);
        Assert.Equal(0, light.intensity);          // stopped
        Player.Play(1.5f, 0.1f);                   // reactivated at 3 s
        Assert.Equal(2, light.intensity, 3);
    }

    [Fact]
    public void Billboard_TurnsToTheRenderingCamera_ButNotForLayers5And12()
    {
        var blast = new GameObject("wybuch");
        blast.AddComponent<MeshRenderer>();
        blast.AddComponent<ExplosionsBillboardOnRenderObject>();
        var eye = new GameObject("kamera");
        eye.transform.localPosition = new Vector3(0, 0, -5);
        eye.AddComponent<Camera>();
        Player.Frame(0.02f);
        // The camera sits at z -5, so facing it means the object's forward axis points along -z.
        Vector3 forward = blast.transform.rotation * new Vector3(0, 0, 1);
        Assert.Equal(-1, forward.z, 4);
        // For layers 5 and 12 the camera moves to +x, but the rotation must stay as it was, so
        // those layers are ignored.
        foreach (int layer in new[] { 5, 12 })
        {
            eye.layer = layer;
            eye.transform.localPosition = new Vector3(5, 0, 0);
            Player.Frame(0.02f);
            Assert.Equal(-1, (blast.transform.rotation * new Vector3(0, 0, 1)).z, 4);
        }
    }

    [Fact]
    public void Fps_ShowsTheFramesOfTheLastSecond()
    {
        new GameObject("fps").AddComponent<ExplosionsFPS>();
        Player.Frame(0.25f);
        // One 0.25 s frame shows 1. Four more frames over the next second show 4, because the
        // count covers only the frames inside the last second.
        Assert.Equal(new[] { "FPS: 1" }, GUI.labels);
        Player.Play(1, 0.25f);
        Assert.Equal(new[] { "FPS: 4" }, GUI.labels);
    }

    [Fact]
    public void ShaderQueue_RaisesTheRendererOrProjectorQueue_AndResetsOnDisable()
    {
        var blast = new GameObject("wybuch");
        Material material = blast.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        blast.AddComponent<ExplosionsShaderQueue>().AddQueue = 5;
        Player.Frame(0.02f);
        // The material starts at queue 2000, and AddQueue 5 raises it to 2005. Deactivating the
        // object puts it back to 2000.
        Assert.Equal(2005, material.renderQueue);
        blast.SetActive(false);
        Assert.Equal(2000, material.renderQueue);

        var projector = new GameObject("projektor").AddComponent<Projector>();
        projector.material = new Material();
        projector.gameObject.AddComponent<ExplosionsShaderQueue>();
        // For a projector the queue is still 2000 after the first 0.05 s frame and becomes 2001
        // only after more frames. AddQueue is left unset here, so the raise is 1.
        Player.Frame(0.05f);
        Assert.Equal(2000, projector.material.renderQueue);
        Player.Play(0.1f, 0.05f);
        Assert.Equal(2001, projector.material.renderQueue);
    }
}
