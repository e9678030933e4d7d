/*
 * Moves the player between scenes behind a darkening fade. AcceptUsedItem starts the move: it
 * records the current scene's build index and this object's name in PlayerPrefs, closes the
 * inventory, freezes the player and lets Update darken the ScreenOverlay until the scene loads. In
 * the next scene, Start finds the ChangeLevel whose TransferToLevel equals that stored index, puts
 * the player at its SpawnPoint and lets Update fade the overlay back out.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class ChangeLevel : MonoBehaviour {

	public string LevelName = "<Missing name>";

	public bool LoadALevel;
	public bool IamLeadingObject;
	public int TransferToLevel;

	public AudioSource _AudioSource;

	public AudioClip SoundIn;
	public AudioClip SoundOut;
	public Transform SpawnPoint;
	public ScreenOverlay DarkenCamera;
	private float vel = 0;

	// Use this for initialization
	void Start () 
	{
		if (!_AudioSource)
		{
			_AudioSource =  gameObject.GetComponent<AudioSource>();
		}


		// LevelName is kept only once AcceptUsedItem has stored this object's name as a key.
		if (PlayerPrefs.HasKey(gameObject.name) )
		{
		}
		else
		{
			LevelName = string.Empty;
		}
		DarkenCamera = GameObject.FindObjectOfType<ScreenOverlay>();

		if (PlayerPrefs.HasKey("PlayersLastLevel"))
		{
			if (TransferToLevel == PlayerPrefs.GetInt("PlayersLastLevel"))
			{
				IamLeadingObject = true;
				Transform myPlayer = GameObject.Find("Player").transform;

				myPlayer.position = SpawnPoint.position;
				myPlayer.rotation = SpawnPoint.rotation;

				 if (_AudioSource && SoundOut)
				 {
				 	_AudioSource.PlayOneShot(SoundOut);
				 }
			}


			if (IamLeadingObject)
			{
				// Starting at intensity 2 makes the arriving scene begin dark, so Update can fade
				// it in from there.
				DarkenCamera.intensity = 2;
			}
			DarkenCamera.enabled = false;
		}
		
	}

	void OnEnable ()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		
		if (IamLeadingObject)
		{
			DarkenCamera.enabled = true;
			if (LoadALevel)
			{
				DarkenCamera.intensity = Mathf.SmoothDamp(DarkenCamera.intensity, 2, ref vel, 0.5f);

				// Loading at 1.5 rather than exactly 2 avoids waiting out SmoothDamp's slow final
				// approach.
				if (DarkenCamera.intensity > 1.5f)
				{
					SceneManager.LoadScene(TransferToLevel);
				}
			}
			else
			{
				DarkenCamera.intensity = Mathf.SmoothDamp(DarkenCamera.intensity, 0, ref vel, 0.5f);

				if (DarkenCamera.intensity < 0.01f)
				{
					IamLeadingObject = false;
					DarkenCamera.enabled = false;

				}
			}
		}
	}

	public void AcceptUsedItem (int ID)
	{
		if (_AudioSource && SoundIn)
		{
			_AudioSource.PlayOneShot(SoundIn);
		}

		LoadALevel = true;
		IamLeadingObject = true;
		Inventory _Inventory = GameObject.FindObjectOfType<Inventory>();
		PlayerController _PC = GameObject.FindObjectOfType<PlayerController>();
		_Inventory.Opened = false;
		_PC.enabled = false;

		PlayerPrefs.SetInt("PlayersLastLevel", SceneManager.GetActiveScene().buildIndex);
		PlayerPrefs.SetString("InTheGame", "In the game");
		PlayerPrefs.SetString(gameObject.name, "Visited");
	}
}
