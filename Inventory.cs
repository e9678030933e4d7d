/*
 * Holds the player's items and saves progress in PlayerPrefs. Awake finds its UI by object name,
 * wires the buttons and rebuilds three lists from saved keys: item IDs resolved against the
 * ItemsInTheGame catalogue, key object names and picked-up object names. PreviewItem binds the use
 * buttons to a slot. UseItem passes that item's ID to PlayerController.Interact, and Save writes
 * the lists, player position and scene index back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;
using UnityEngine.SceneManagement;

public class Inventory : MonoBehaviour {

	/// <summary>
	/// Catalogue entry; items are matched by ID, not by reference, when loading and picking up.
	/// </summary>
	[System.Serializable]
	public class Item
	{
		public Sprite Icon;
		public int ID = 0;
		public AudioClip PickupSound;
		[TextArea (2,3)]
		public string Description;
	}

	public GameObject[] ItemButtons;
	public List<Item> ItemsInTheGame = new List<Item>();
	public List<Item> ItemsInTheInventory = new List<Item>();
	public List<string> NameOfPickedUpObjects = new List<string>();
	public			 List<string> NameOfKeyObjects			 = new List<string>();

	public PlayerController Player;
	public Button UseB;
	public Button AltUseB;

	public GameObject _Inventory;
	public Transform HidePos;
	public Transform ShowPos;
	public bool Opened;
	public Text SavingStatus;
	public bool Saving;

	Vector3 vel = Vector3.zero;
	public Image PreviewImage;
	public Sprite DefaulIcon;
	public Text PreviewText;
	public int PreviedIndex = -1;

	void Awake ()
	{
		// The Inspector sets ItemButtons' length, which decides how many slots named Item0, Item1
		// and so on are looked up.
		for (int i = 0; i < ItemButtons.Length; i ++)
		{
			ItemButtons[i] = GameObject.Find("Item"+i);
			// Copying i gives each lambda its own index; capturing the loop variable itself would
			// make every button use its final value.
			int tempInt = i;
			ItemButtons[i].GetComponent<Button>().onClick.AddListener(()=>PreviewItem(tempInt));
		}

		Player = FindObjectOfType<PlayerController>();
		_Inventory = GameObject.Find("Inventory");
		ShowPos = GameObject.Find("ShowPos").transform;
		HidePos = GameObject.Find("HidePos").transform;
		UseB = GameObject.Find("UseB").GetComponent<Button>();
		AltUseB = GameObject.Find("PreviewImage").GetComponent<Button>();
		Button InventoryB = GameObject.Find("InventoryB").GetComponent<Button>();
		Button HintB = GameObject.Find("HintB").GetComponent<Button>();
		Button PauseB = GameObject.Find("PauseB").GetComponent<Button>();
		Button InteractB = GameObject.Find("InteractB").GetComponent<Button>();
		SavingStatus = GameObject.Find("SavingStatus").GetComponent<Text>();

		InventoryB.onClick.AddListener(()=>OpenCloseInvent());
		HintB.onClick.AddListener(()=>HintB.GetComponent<Guider>().ShowHint());
		InteractB.onClick.AddListener(()=>Player.Interact(-1));
		PauseB.onClick.AddListener(()=>CloseInvent());

		UseB.gameObject.SetActive(false);
		PreviewImage = GameObject.Find("PreviewImage").GetComponent<Image>();
		PreviewText = GameObject.Find("PreviewText").GetComponent<Text>();

		if (PlayerPrefs.HasKey("AmountOfItems"))
		{
			int _amount = PlayerPrefs.GetInt("AmountOfItems");
			
			for (int i = 0; i < _amount; i ++)
			{
				// Each saved ID adds every catalogue entry with that ID, and an ID missing from
				// ItemsInTheGame is skipped, so the loaded count can differ from AmountOfItems.
				int _ID = PlayerPrefs.GetInt("Item"+i);
				
				for (int j = 0; j < ItemsInTheGame.Count; j ++)
				{
					if (ItemsInTheGame[j].ID ==_ID)
					{
						ItemsInTheInventory.Add(ItemsInTheGame[j]);
					}
				}
			}
		}

		if (PlayerPrefs.HasKey("AmountOfKOs"))
		{
			int _amount = PlayerPrefs.GetInt("AmountOfKOs");
			
			for (int i = 0; i < _amount; i ++)
			{
				// Missing indexed keys are skipped instead of being added as empty names.
				if (PlayerPrefs.HasKey("KeyObject"+i))
				{
					string Name = PlayerPrefs.GetString("KeyObject"+i);
					NameOfKeyObjects.Add(Name);
				}
			}
		}

		if (PlayerPrefs.HasKey("AmountOfPickedUpItems"))
		{
			int _amount = PlayerPrefs.GetInt("AmountOfPickedUpItems");
			
			for (int i = 0; i < _amount; i ++)
			{
				
				if (PlayerPrefs.HasKey("PickedUpItem"+i))
				{
					string Name = PlayerPrefs.GetString("PickedUpItem"+i);
					NameOfPickedUpObjects.Add(Name);
				}
			}
		}
		
		PreviewText.text = PreviewText.GetComponent<Translate>().GetTranslation("Click on an item...");
	}

	void Update ()
	{
		if (Opened)
		{
			_Inventory.transform.position = Vector3.SmoothDamp(_Inventory.transform.position, ShowPos.position, 
													   		   ref vel, 0.2f);
		}
		else
		{
			_Inventory.transform.position = Vector3.SmoothDamp(_Inventory.transform.position, HidePos.position, 
													   		   ref vel, 0.2f);
		}

		if (Saving)
		{
			// Alpha follows |sin(3t)|, so the label pulses about once a second while Saving is
			// set.
			SavingStatus.color = new Color(1,1,1, Mathf.Abs(Mathf.Sin(Time.time * 3)));
		}
		else
		{
			SavingStatus.color = new Color(1,1,1,0);
		}
	}

	public void UpdateIcons ()
	{
		// Every slot is reset first so a slot freed by a removed item loses its old icon; the
		// second loop expects no more items than buttons.
		for (int i = 0; i < ItemButtons.Length; i ++)
		{
			ItemButtons[i].GetComponent<Image>().sprite = DefaulIcon;
		}

		for (int i = 0; i < ItemsInTheInventory.Count; i ++)
		{
			ItemButtons[i].GetComponent<Image>().sprite = ItemsInTheInventory[i].Icon;
		}
		print ("Icons updated");
	}

	public void OpenCloseInvent ()
	{
		Opened = !Opened;
		UpdateIcons ();
	}
	public void CloseInvent ()
	{
		Opened = false;
	}
	public void OpenInvent ()
	{
		Opened = true; 
	}

	public void UseItem (int Index)
	{
		if (Index == -1)
		{
			Player.Interact(Index);
		}
		else if (Index >= 0 && Index < ItemsInTheInventory.Count)
		{
			KeyObject _ko = Player.Interact(ItemsInTheInventory[Index].ID);
			// The item is used up only when the KeyObject returned by Interact requires exactly
			// this ID; otherwise it stays.
			if (_ko && _ko.RequiredId == ItemsInTheInventory[Index].ID)
			{
				ItemsInTheInventory.RemoveAt(Index);
				Save (false);
			}
		}
		// Whatever the outcome, the preview is cleared and the panel closed, so the use buttons
		// need a new PreviewItem call before they act again.
		PreviedIndex = -1;
		Opened = false;
		AltUseB.onClick.RemoveAllListeners();
		UseB.gameObject.SetActive(false);
		PreviewImage.sprite = DefaulIcon;
		PreviewText.text = "Click on a item from the inventory on the left side.";
		Player.EnableDisableSSM ();
		UpdateIcons ();
	}

	public void PreviewItem (int Index)
	{
		if (Index < ItemsInTheInventory.Count)
		{
			PreviewImage.sprite = ItemsInTheInventory[Index].Icon;
			PreviewText.text = PreviewText.GetComponent<Translate>().GetTranslation(ItemsInTheInventory[Index].Description);
		}
		else
		{
			PreviewImage.sprite = DefaulIcon;
			PreviewText.text = PreviewText.GetComponent<Translate>().GetTranslation("Click on an item...");
		}
		PreviewImage.preserveAspect = true;

		// Buttons are bound whenever a sprite shows, including DefaulIcon for an empty slot;
		// UseItem then ignores the out-of-range index and only resets.
		if (PreviewImage.sprite)
		{
			UseB.gameObject.SetActive(true);
			UseB.onClick.RemoveAllListeners();
			UseB.onClick.AddListener(()=>UseItem(Index));
			AltUseB.onClick.RemoveAllListeners();
			AltUseB.onClick.AddListener(()=>UseItem(Index));
		}
	}

	public void SavePickedUpItems ()
	{
		PlayerPrefs.SetInt("AmountOfPickedUpItems", NameOfPickedUpObjects.Count);
		for (int i = 0; i < NameOfPickedUpObjects.Count; i ++)
		{
			PlayerPrefs.SetString("PickedUpItem"+i, NameOfPickedUpObjects[i]);
		}
	}

	public void SaveKOs ()
	{
		PlayerPrefs.SetInt("AmountOfKOs", NameOfKeyObjects.Count);
		for (int i = 0; i < NameOfKeyObjects.Count; i ++)
		{
			PlayerPrefs.SetString("KeyObject"+i, NameOfKeyObjects[i]);
		}
	}

	public void Save (bool Simulate)
	{
		// Example: items with IDs 3 and 5 give AmountOfItems 2, Item0 3 and Item1 5; keys past the
		// new count stay but are never read.
		PlayerPrefs.SetInt("AmountOfItems", ItemsInTheInventory.Count);
		for (int i = 0; i < ItemsInTheInventory.Count; i ++)
		{
			PlayerPrefs.SetInt("Item"+i, ItemsInTheInventory[i].ID);
		}

		SaveKOs ();
		SavePickedUpItems ();

		Vector3 _position = Player.transform.position;
		PlayerPrefs.SetFloat("X", _position.x);
		PlayerPrefs.SetFloat("Y", _position.y);
		PlayerPrefs.SetFloat("Z", _position.z);

		PlayerPrefs.SetInt("SavedLevel", SceneManager.GetActiveScene().buildIndex);

		if (Simulate)
		{
			// Simulate only drives the blinking label for 4 seconds; the data is already written.
			StartCoroutine(SimulateSaving());
		}
	}

	IEnumerator SimulateSaving ()
	{
		Saving = true;
		yield return new WaitForSeconds(4);
		Saving = false;
	}
}
