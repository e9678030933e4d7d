/*
 * Keeps a four-digit code in PlayerPrefs, generated only if none is saved yet. On Start it copies
 * the code into an attached KeyObject's RequiredPassword and appends it to an attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomPasswordGen : MonoBehaviour {

    public string RandomPassword;

    void Start()
    {
       if(!PlayerPrefs.HasKey("RandomPassword"))
       GeneratePassword();
       else
       {
           RandomPassword = PlayerPrefs.GetString("RandomPassword");
       }
        if(gameObject.GetComponent<KeyObject>())
        gameObject.GetComponent<KeyObject>().RequiredPassword = RandomPassword;
        if(gameObject.GetComponent<Text>())
        gameObject.GetComponent<Text>().text += RandomPassword;
    }

    void Update()
    {
        // G saves a new code, but the KeyObject and Text keep the value given to them in Start.
        if (Input.GetKeyDown(KeyCode.G))
            GeneratePassword();
    }
    public void GeneratePassword()
    {
       // The int Range excludes 10, so each digit is 0–9 and the code runs from "0000" to "9999",
       // keeping leading zeros.
       string a = Random.Range(0, 10).ToString();
       string b = Random.Range(0, 10).ToString();
       string c = Random.Range(0, 10).ToString();
       string d = Random.Range(0, 10).ToString();
       RandomPassword = a + b + c + d;
        PlayerPrefs.SetString("RandomPassword",RandomPassword);
    }

}
