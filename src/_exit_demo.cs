/*
 * Exposes a public method that quits the running application.
 */
using UnityEngine;

public class _exit_demo : MonoBehaviour
{
	public void Exit_Demo(float f)
	{
		Application.Quit();
	}
}
