using UnityEngine;

/// <summary>
/// Explosions FPS. This class calculates the FPS and displays it on-screen.
/// </summary>
public class ExplosionsFPS : MonoBehaviour
{
    private readonly GUIStyle guiStyleHeader = new GUIStyle();
    private float timeleft;
    private float fps;
    private int frames;

    private void Awake()
    {
        guiStyleHeader.fontSize = 14;
        guiStyleHeader.normal.textColor = Color.white;
    }
	
    private void OnGUI ()
    {
        GUI.Label(new Rect(0,0, 30, 30), "FPS: " + ((int)fps).ToString(), guiStyleHeader);
    }

    // Update is called once per frame
	private void Update () 
    {
        timeleft -= Time.deltaTime;
        frames++;
        // Interval ended - update fps
        if (timeleft <= 0.0)
        {
            // timeleft starts at 0, so the first frame closes an interval and shows 1. Any
            // overshoot is dropped, so intervals run a little over one second.
            fps = frames;
            timeleft = 1.0F;
            frames = 0;
        }
	}
}
