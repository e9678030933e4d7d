/*
 * Saves the chosen control type, then at the end of the frame has the PlayerController re-check
 * its controls, shows the in-game UI unless the type is WASD, and hides this selector. Start picks
 * Standard straight away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TypesOfControlling : MonoBehaviour
{
    public GameObject InGameUI;
    // Start is called before the first frame update
    void Start()
    {

        EnableUI("Standard");

    }

    IEnumerator DelayedStart()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("Choose play mode");
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

    }

    public void EnableUI(string Type)
    {
        // InGameTutorial reads this key, trailing space included, to pick its hint texts.
        PlayerPrefs.SetString("Type of controlling is ", Type);
        StartCoroutine(OnOffUI(true, Type));

    }
    public IEnumerator OnOffUI(bool status, string type)
    {

        yield return new WaitForEndOfFrame();


        FindObjectOfType<PlayerController>().CheckControll();
        if (type != "WASD")
        {
            InGameUI.SetActive(status);

        }
        if (status)
        {
            this.gameObject.SetActive(false);
        }


    }










}
