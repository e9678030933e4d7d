using UnityEngine;

public class BlinkingLamp : MonoBehaviour {

	private Light Lamp;
	public float MinSpeed = 0;
	public float MaxSpeed = 3;

	// Use this for initialization
	void Start () 
	{
		Lamp = gameObject.GetComponent<Light>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Lamp.intensity = Mathf.Abs(Mathf.Cos(Time.time * Random.Range(MinSpeed, MaxSpeed))) * 8;
	}
}
