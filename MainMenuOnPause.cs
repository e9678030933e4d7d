/*
 * Returns to the main menu by loading the scene named "MainMenu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuOnPause : MonoBehaviour
{
   public void MainM()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
