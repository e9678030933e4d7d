/*
 * While Can is true, fog density eases toward DesiredFog and the player controller stays disabled
 * until Duration seconds run out. Afterwards the fog eases back to NormalFog and the controller is
 * re-enabled.
 */
using UnityEngine;

public class EventBasedFog : MonoBehaviour {

	public float Duration = 1;
	private float NormalDuration;
	private float vel;
	public float NormalFog = 0.01f;
	public float DesiredFog = 0.4f;
	public bool Can = true;

	// Use this for initialization
	void Start () 
	{
		NormalDuration = Duration;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Can)
		{
			RenderSettings.fogDensity = Mathf.SmoothDamp( RenderSettings.fogDensity, DesiredFog, ref vel, 0.1f);

			FindObjectOfType<PlayerController>().enabled = false;
			if (Duration > 0)
			{
				Duration -= Time.deltaTime;
			}
			else
			{
				Can = false;
			}
		}
		else
		{
			RenderSettings.fogDensity = Mathf.SmoothDamp( RenderSettings.fogDensity, NormalFog, ref vel, 0.5f);

			// Restoring Duration from the value saved in Start lets the event run again whenever
			// Can is set back to true.
			Duration = NormalDuration;
			FindObjectOfType<PlayerController>().enabled = true;
		}
	}
}
