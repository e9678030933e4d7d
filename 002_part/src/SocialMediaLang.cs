using UnityEngine;

public class SocialMediaLang : MonoBehaviour
{
    public string myLang = "Eng";
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetString("Language") != myLang)
        {
            Destroy(gameObject);
        }
    }
}
