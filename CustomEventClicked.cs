/*
 * Logs the object's name to the console when the player clicks its collider.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class CustomEventClicked : MonoBehaviour {

	void Start ()
	{
	}

	void OnMouseDown()
	{
		Debug.Log(gameObject.name + " was Clicked");
	}
}
