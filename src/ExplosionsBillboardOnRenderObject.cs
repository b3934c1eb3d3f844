using UnityEngine;

/// <summary>
/// Explosions billboard. Turns the object so that it always faces
/// the rendering camera, except for cameras on layers 5 and 12.
/// </summary>
public class ExplosionsBillboardOnRenderObject : MonoBehaviour 
{
    void OnWillRenderObject()
    {
        // Camera.current is the camera now rendering. Cameras on layers 5 and 12 see the object as
        // it was last turned.
        if (Camera.current.gameObject.layer != 5 && Camera.current.gameObject.layer != 12)
        {
            transform.LookAt(Camera.current.transform);
        }
    }
}
