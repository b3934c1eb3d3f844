using UnityEngine;

public class escape : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Has no effect in the editor; it only closes a built player.
			Application.Quit();
		}
	}
}
