/*
 * Logs Message and sends a Unity Analytics custom event named mEvent whose data maps Message to
 * "Done".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;


public class AnalysisOfPlayerBehaviour : MonoBehaviour {
	public string mEvent;
	public string Message = string.Empty;

	public void SendData () {
		Debug.Log ("Sending: " + Message);
		Analytics.CustomEvent (mEvent, new Dictionary<string, object>
		{
			{ Message, "Done"}
		});
	}
}
