/*
 * After TimeToWait seconds, plays RusTrack once if the stored language is "Rus", and EngTrack
 * otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayTranslatedText : MonoBehaviour
{
    // Start is called before the first frame update

    public AudioClip EngTrack;
    public AudioClip RusTrack;
    public AudioSource Source;
    public float TimeToWait;
       void Start()
    {
        StartCoroutine(PlayTrack());
    }

    IEnumerator PlayTrack()
    {
        yield return new WaitForSeconds(TimeToWait);

        string lang = PlayerPrefs.GetString("Language");
        if (lang == "Rus")
        {
            Source.PlayOneShot(RusTrack);
        }
        else
        {
            // A missing Language key reads as an empty string, so it also plays EngTrack.
            Source.PlayOneShot(EngTrack);
        }
    }
}
