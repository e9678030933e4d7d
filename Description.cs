/*
 * Shows this object's description through the scene's AutoTypeText, with an optional sound, when
 * it is used with ID -1 (no item); an empty description does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Description : MonoBehaviour {

	[TextArea(2,3)]
	public string _Description;
	public AudioSource _AudioSource;
	public AudioClip Sound;
	public AutoTypeText _AutoTypeText;

	void Start()
	{
		_AutoTypeText = GameObject.FindObjectOfType<AutoTypeText>();
	}

	public void AcceptUsedItem (int ID)
	{
		if (ID == -1)
		{
			GetDesc();
		}
	}

	public void GetDesc ()
	{
		if (_Description != string.Empty)
		{
			if (_AudioSource)
			{
				_AudioSource.PlayOneShot(Sound);
			}
			else
			{
			}
			_AutoTypeText.ShowDescription(_Description);
		}
	}
}
