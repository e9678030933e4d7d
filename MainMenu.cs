/*
 * Main menu actions: Continue is greyed out and disabled when no level is saved, new game and save
 * deletion wipe PlayerPrefs, and the other buttons load scenes or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject ContinueB;
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("SavedLevel"))
        {
            ContinueB.GetComponent<Button>().enabled = false;
            ContinueB.GetComponent<Text>().color = new Color(1f, 1f, 1f, 0.2f);
        }
    }


    public void NewGame()
    {

        string Lang = string.Empty;
        string Donated = string.Empty;
        string RandomPassword = string.Empty;

        if(PlayerPrefs.HasKey("Language"))
        {
            Lang = PlayerPrefs.GetString("Language");
        }

        if(PlayerPrefs.HasKey("Donated"))
        {
            Donated = PlayerPrefs.GetString("Donated");
        }

        if(PlayerPrefs.HasKey("RandomPassword"))
        {
            RandomPassword = PlayerPrefs.GetString("RandomPassword");
        }

        // DeleteAll clears every key, so the language, random password and donation status are
        // read first and written back; a missing language is restored as an empty string.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Language", Lang);
        PlayerPrefs.SetString("RandomPassword", RandomPassword);

        if (Donated == "true")
        {
            PlayerPrefs.SetString("Donated", "true");
            // Only a stored value of exactly "true" keeps donation status, which also grants 999
            // hints.
            PlayerPrefs.SetInt("Hints", 999);
        }
        SceneManager.LoadScene(13);
    }

    public void Continue()
    {

        // These keys are cleared before loading the build index stored in SavedLevel, which reads
        // as 0 if the key is absent.
        PlayerPrefs.DeleteKey("InTheGame");
        PlayerPrefs.DeleteKey("PlayersLastLevel");
        SceneManager.LoadScene(PlayerPrefs.GetInt("SavedLevel"));
    }


    public void DeleteSaves()
    {
        // Unlike NewGame, this also removes the language setting.
        PlayerPrefs.DeleteAll();
    }

    public void Exit()
    {
        Application.Quit();
    }
    public void MainM()
    {
        SceneManager.LoadScene(0);
    }
}
