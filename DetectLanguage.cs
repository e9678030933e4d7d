/*
 * Stores the chosen language in PlayerPrefs under "Language": 0 gives "Eng" and 1 gives "Rus".
 */
using UnityEngine;

public class DetectLanguage : MonoBehaviour
{
    public void SaveLanguage(int lang)
    {
        if(lang == 0)
        {
            PlayerPrefs.SetString("Language", "Eng");
            Debug.Log("Setup english");
        }

		else if(lang == 1)
        {
            PlayerPrefs.SetString("Language", "Rus");
            Debug.Log("Устнавливую русский");
        }

        else
        {
            PlayerPrefs.SetString("Language", "Eng");
            Debug.LogError("Данного языка нет в базе данных, ставлю англиский");
        }
    }
}
