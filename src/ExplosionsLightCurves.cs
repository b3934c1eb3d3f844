using UnityEngine;

/// <summary>
/// Explosions light curve. This script modifies the light attached to
/// explosionPrefab in real time to make it flicker and 
/// give it a more realistic appearance. See the explosionPrefab hierarchy
/// for more details.
/// </summary>
public class ExplosionsLightCurves : MonoBehaviour 
{
    /// <summary>
    /// The light curve.
    /// Feel free to modify this curve in any way you like
    /// </summary>
    public AnimationCurve LightCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
    /// <summary>
    /// The graph time multiplier (>0)
    /// </summary>
    public float GraphTimeMultiplier = 1;
    /// <summary>
    /// The graph intensity multiplier.
    /// </summary>
    public float GraphIntensityMultiplier = 1;
    private bool canUpdate;
    private float startTime;
    private Light lightSource;

    /// <summary>
    /// This Awake function caches the light component and
    /// assigns the first frame of the animation curve to the light intensity.
    /// </summary>
    void Awake()
    {
        // Assumes a Light on the same GameObject.
        lightSource = GetComponent<Light>();
        lightSource.intensity = LightCurve.Evaluate(0f);
    }

    /// <summary>
    /// This restarts the animation each time the gameobject is activated.
    /// </summary>
    void OnEnable ()
    {
        // Re-enabling the object, for example from ExplosionDemoReactivator, restarts the curve
        // from its start.
        startTime = Time.time;
        canUpdate = true;
    }

    /// <summary>
    /// This adjusts the intensity of the light according to the chosen
    /// curve. This function is called until the time is more than
    /// GraphTimeMultiplier at which point the animation stops animating.
    /// </summary>
    void Update ()
    {
        var currentTime = Time.time - startTime;
        if (canUpdate)
        {
            // Curve time is normalised: with GraphTimeMultiplier 2, the curve at 1 s is read at
            // 0.5. GraphTimeMultiplier must stay above 0.
            var intensity = LightCurve.Evaluate(currentTime / GraphTimeMultiplier) * GraphIntensityMultiplier;
            lightSource.intensity = intensity;
        }

        // Checked after the update, so the last frame reads the curve just past 1 before the
        // intensity freezes.
        if (currentTime >= GraphTimeMultiplier)
            canUpdate = false;
    }
}
