using UnityEngine;

/// <summary>
/// Explosions particle system scaler. Holds the scale setting for the particles.
/// </summary>
[ExecuteInEditMode]
public class ExplosionsParticleSystemScaler : MonoBehaviour {

    /// <summary>
    /// The particle scale.
    /// </summary>
    public float particlesScale = 1;
    /// <summary>
    /// Records particlesScale once at Start. ExecuteInEditMode makes Start run in the editor too.
    /// </summary>
    private float oldScale;
	
    /// <summary>
    /// Remembers the starting scale.
    /// </summary>
    void Start () 
    {
        oldScale = particlesScale;
    }

    void Update()
    {

    }
}
