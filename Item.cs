/*
 * A collectible scene object. When picked up, it adds its catalogue item to the Inventory, records
 * its own name so it stays gone after a reload, saves, and then flies toward the player while
 * shrinking before being destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class Item : MonoBehaviour {

	public Inventory _Inventory;
	public KeyObject _KeyObject;
	public Transform Player;
	public bool PickedUp = false;
	public int ID;
	Vector3 vel = Vector3.zero;
	Vector3 vel1 = Vector3.zero;
	public AudioSource GSS;
	// Use this for initialization
	void Start ()
	{
		_Inventory = GameObject.FindObjectOfType<Inventory>();
		// Object names act as save keys, so two items sharing a name in one scene would both be
		// removed once either is picked up.
		for (int i = 0; i < _Inventory.NameOfPickedUpObjects.Count; i ++)
		{
			if (name == _Inventory.NameOfPickedUpObjects[i])
			{
				Destroy (gameObject);
			}
		}

		Player = GameObject.Find("Player").transform;

		// The first item to start creates one shared GlobalShortSounds AudioSource, and the rest
		// reuse it.
		if (!GameObject.Find("GlobalShortSounds"))
		{
			GameObject SSM = new GameObject("GlobalShortSounds");
			SSM.AddComponent<AudioSource>();
			GSS = SSM.GetComponent<AudioSource>();
		}
		else
		{
			GSS = GameObject.Find("GlobalShortSounds").GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (PickedUp)
		{
			transform.position = Vector3.SmoothDamp(transform.position, Player.position, ref vel, 0.2f);
			transform.localScale = Vector3.SmoothDamp(transform.localScale, Vector3.zero, ref vel1, 0.3f);
		}
	}

	public void PickUp ()
	{
		if (!PickedUp)
		{
			if (FindObjectOfType<InGameTutorial>())
			{
				if (gameObject.GetComponent<AnalysisOfPlayerBehaviour>())
				{
					gameObject.GetComponent<AnalysisOfPlayerBehaviour>().SendData();
				}
				FindObjectOfType<InGameTutorial>().NextStep();
			}
			for (int i = 0; i < _Inventory.ItemsInTheGame.Count; i ++)
			{
				if (_Inventory.ItemsInTheGame[i].ID == ID)
				{
					// ID 777 is never stored in the inventory; it grants one hint through the
					// Guider instead.
					if (ID != 777)
					{
						_Inventory.ItemsInTheInventory.Add(_Inventory.ItemsInTheGame[i]);
					}

					//Play the sound from the global short sound manager
					if (_Inventory.ItemsInTheGame[i].PickupSound)
					{
						GSS.transform.position = transform.position;
						GSS.PlayOneShot(_Inventory.ItemsInTheGame[i].PickupSound);
					}
					PickedUp = true;
					_Inventory.NameOfPickedUpObjects.Add(name);
					_Inventory.Save(false);
					if (ID == 777)
					{
						FindObjectOfType<Guider>().AddHints(1);
					}
					if (_KeyObject)
					{
						_KeyObject.TriggerEvent();
					}
					// The half-second delay leaves time for Update to shrink the object toward the
					// player.
					Destroy (gameObject, 0.5f);
				}
			}
		}
	}
}
