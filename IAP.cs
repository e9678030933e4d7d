/*
 * Stores the donated flag, sets the saved hints to 999 and refreshes the Guider's count.
 */
using UnityEngine;

public class IAP : MonoBehaviour {

	public Guider myGuider;

	public void Donated ()
	{
		PlayerPrefs.SetString("Donated", "true");
		PlayerPrefs.SetInt("Hints", 999);
		if (myGuider)
		{
			myGuider.UpdateHints();
		}
	}
}
