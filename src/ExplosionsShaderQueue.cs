/*
 * Adds AddQueue to this object's material render queue on start, or to a Projector's material
 * after 0.1 seconds when there is no Renderer.
 */
using UnityEngine;

public class ExplosionsShaderQueue : MonoBehaviour
{
	public int AddQueue = 1;

	private Renderer rend;

	// Use this for initialization
	void Start()
	{
		rend = GetComponent<Renderer>();

		if (rend != null) {
            rend.sharedMaterial.renderQueue += AddQueue;
        }
        else {
			Invoke("SetProjectorQueue", 0.1f);
		}
	}

	void SetProjectorQueue(){
		GetComponent<Projector>().material.renderQueue += AddQueue;
	}

	void OnDisable()
    {
        if (rend != null)
        {
            // A render queue of -1 makes the shared material use its shader's queue again.
            rend.sharedMaterial.renderQueue = - 1;
		}
	}
}
