using UnityEngine;

public class SocialMediaLang : MonoBehaviour
{
    public string myLang = "Eng";
    // Start is called before the first frame update
    void Start()
    {
        string language = PlayerPrefs.GetString("Language");
        if (language == string.Empty)
            language = "Eng";
        if (language != myLang)
        {
            Destroy(gameObject);
        }
    }
}
