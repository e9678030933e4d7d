/*
 * Manages the player's hint supply and the sliding hint window. The count lives in PlayerPrefs
 * under "Hints", is reread before each use and written back after every change, so other
 * components can change it. Each frame Update counts down the reload timer, shows the count capped
 * at 99, and casts a ray from the screen centre to find a KeyObject with a hint, dimming the
 * crosshair image when none is in reach.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Guider : MonoBehaviour {

	public int myHints = 0;
	public Text HintsText;
	public bool ShowHintWindow;
	public float Reload = 0;
	public RectTransform ReloadBar;
	public Transform HintWindow;
	public Transform ShowPos;
	public Transform HidePos;
	public Vector3 InitialPos;
	public Text HintTextField;

	Vector3 vel = Vector3.zero;
	Camera pCamera;
	KeyObject FocusedKO;
	public Image img;
	public Color32 myColor = new Color32(255,68,68,255);
	// Use this for initialization
	void Start () 
	{
		pCamera = GameObject.Find("PlayerCamera").GetComponent<Camera>();
		InitialPos = HintWindow.localPosition;

		if (PlayerPrefs.HasKey("Hints"))
		{
			myHints = PlayerPrefs.GetInt("Hints");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Reload > 0)
		{
			// Reload is set to 150 when a hint is spent, so at 30 units per second the cooldown
			// lasts 5 seconds.
			Reload -= Time.deltaTime * 30;
		}
		else
		{
			// Clamping to exactly 0 matters because ShowHint only goes ahead when Reload equals 0.
			Reload = 0;
		}
		ReloadBar.offsetMin = new Vector2(ReloadBar.offsetMax.x, Reload);

		if (myHints <= 99)
		{
			HintsText.text = myHints.ToString();
		}
		else if (myHints > 99)
		{
			HintsText.text = 99.ToString();
		}

		if (myHints < 0)
		{
			myHints = 0;
			HintsText.text = 0.ToString();
		}

		if (ShowHintWindow)
		{
			HintWindow.position = Vector3.SmoothDamp(HintWindow.position, ShowPos.position, ref vel, 0.2f);
		}
		else
		{
			HintWindow.position = Vector3.SmoothDamp(HintWindow.position, HidePos.position, ref vel, 0.2f);
		}

		RaycastHit hit;
		Ray ray = pCamera.ViewportPointToRay(new Vector3(0.5f,0.5f,0));

		// Only colliders within 3 units whose KeyObject has a non-empty Hint count as focused.
		if (Physics.Raycast(ray, out hit, 3) && hit.collider.GetComponent<KeyObject>() && hit.collider.GetComponent<KeyObject>().Hint != string.Empty)
		{
			FocusedKO = hit.collider.GetComponent<KeyObject>();
			img.color = new Color(1,1,1,1);
		}
		else
		{
			FocusedKO = null;
			img.color = new Color(1,1,1,0.25f);
		}
	}

	public void ShowHint ()
	{
		UpdateHints ();
		
		if (Reload == 0)
		{
			HintWindow.localPosition = InitialPos;
			ShowHintWindow = true;
			HintWindow.gameObject.SetActive(true);
			if (myHints > 0)
			{
				// The hint is taken first and given back in both branches that show no focused
				// hint text, so only a real hint costs one.
				myHints --;
				Reload = 150;
				if (FocusedKO)
				{
					if (FocusedKO.Hint != string.Empty)
					{
						HintTextField.text = FocusedKO.GetComponent<Translate>().GetTranslation(FocusedKO.Hint);
					}
					else
					{
						myHints ++;
						HintTextField.text = "I need to think...";
					}
				}
				else
				{
					myHints ++;
					HintTextField.text = "I should look around better...";
				}

				PlayerPrefs.SetInt("Hints", myHints);
			}
			else
			{
				
				HintTextField.text = "You don't have hints. Please watch a video or buy infinite amount of them in pause menu for 0.99$";
				Debug.Log ("You don't have hints");
			}
		}
	}

	public void UpdateHints ()
	{
		Debug.Log ("Hints updating...");
		if (PlayerPrefs.HasKey("Hints"))
		{
			myHints = PlayerPrefs.GetInt("Hints");
		}
	}

	public void GotHint ()
	{
		StartCoroutine(MoveHintWindow());
	}

	IEnumerator MoveHintWindow ()
	{
		// The window slides toward HidePos for 0.4 seconds before it is deactivated, so it visibly
		// leaves the screen.
		ShowHintWindow = false;
		yield return new WaitForSeconds(0.4f);
		
		
		HintWindow.gameObject.SetActive(false);
	}

	public void AddHints (int amount)
	{
		myHints += amount;
		PlayerPrefs.SetInt("Hints", myHints);
	}
}
