using UnityEngine;

/// <summary>
/// Explosion demo reactivator. This script is only used for the
/// demo scene that demonstrates all the different prefab explosions.
/// This script reactivates all the child gameobjects after a certain
/// amount of time
/// </summary>
public class ExplosionDemoReactivator : MonoBehaviour 
{
    public float TimeDelayToReactivate = 3;
	
    // Use this for initialization
	void Start () 
    {
        // Runs once at once, then every TimeDelayToReactivate seconds. The interval is read only
        // here.
        InvokeRepeating("Reactivate", 0, TimeDelayToReactivate);
	}

    private void Reactivate()
    {
        // Includes this object itself but only active children. Turning each one off and on runs
        // OnEnable again, which restarts the effects.
        foreach (Transform child in GetComponentsInChildren<Transform>())
            {
                child.gameObject.SetActive(false);
                child.gameObject.SetActive(true);
            }
    }
}
