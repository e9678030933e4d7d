/*
 * Shows a one-time intro message through an AutoTypeText and removes itself once the message is
 * fully typed. Start records in PlayerPrefs, under this object's name plus the scene name, that
 * the message was shown, so the object destroys itself on later visits. Update watches the typed
 * text to reveal ObjectToActive, optionally load scene Index_Level, and destroy itself. When a
 * TransitionFullScreenText is attached, it first waits for that fade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.AI;
using UnityEngine.UI;

public class IntroText : MonoBehaviour
{
    public AutoTypeText _ATTObject;  // текст
    public GameObject ObjectToActive; // передвижной текст
	
    // На каком слове появится передвижной текст
    public int CharatersToSkip = 50;
    
    // Если ты на данном уровне, то ты будешь задерживаться на нем, чтобы прочитать
    public int Index_Level = -1;
    
    [HideInInspector]
    public ScreenOverlay OverlayCamera;  // Чтобы камера могла мигать и вырубаться



    [TextArea(2, 10)]
    public string Message = string.Empty;


    // Start is called before the first frame update
    void Start()
    {

        if (_ATTObject)
        {
            // For example, an object "Intro" in scene "Room" uses the key "IntroRoom".
            if (PlayerPrefs.HasKey(this.name + SceneManager.GetActiveScene().name))
            {
                Destroy(gameObject);
            }
            else
            {
                PlayerPrefs.SetInt(this.name + SceneManager.GetActiveScene().name, 1);
                OverlayCamera = FindObjectOfType<ScreenOverlay>();
                // The untranslated Message must be passed because AutoTypeText translates it
                // itself; only afterwards is Message replaced by its translation, so that Update
                // can compare it with the typed text.
                _ATTObject.ShowDescription(Message);

                Message = GetComponentInChildren<Translate>().GetTranslation(Message);

                if (ObjectToActive)
                {
                    ObjectToActive.SetActive(false);
                }
            }

        }

        else
        {
            Destroy(gameObject);

        }
    }

    // Update is called once per frame
    void Update()
    {

        if (_ATTObject)
        {
            if (ObjectToActive)
            {
                // ObjectToActive appears once CharatersToSkip characters have been typed, which is
                // the 50th character with the default value.
                if (_ATTObject.DescriptionField.text.Length >= CharatersToSkip)
                {
                    ObjectToActive.SetActive(true);
                }
            }


            if (_ATTObject.DescriptionField.text == Message)
            {
                if (ObjectToActive)
                {
                    ObjectToActive.SetActive(true);
                }
                if (Index_Level != -1)
                {
                    Skip();
                }

                if (gameObject.GetComponent<TransitionFullScreenText>())
                {
                    // With a fade attached, destruction waits until the image alpha drops below
                    // 0.05, and this check repeats every frame until then.
                    if (gameObject.GetComponent<TransitionFullScreenText>().ImageToReveal.color.a < 0.05f)
                    {
                        Destroy(gameObject);
                    }
                }
                else
                {
                    Destroy(gameObject);
                }

            }
        }

        else
        {
            Destroy(gameObject);
        }
    }

    public void Skip()
    {
        SceneManager.LoadScene(Index_Level);
    }
}
