/*
 * Types a description into a UI Text one character at a time, pausing after each full stop and at
 * the end, then clearing the field. Start registers itself with every KeyObject in the scene and
 * empties the field. ShowDescription translates the incoming text through the Translate component
 * on this object and starts TypeDesc, which holds TypingDesc true so that later calls are ignored
 * until typing ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; // тип текст
using UnityEngine.SceneManagement; //сцены

public class AutoTypeText : MonoBehaviour
{
    public Text DescriptionField;
    public float DelayForDot = 2f, DelayForEnd = 3f; // точка заимствует время на паузу для корректного чтения
    public string TypingThis; // этот тип
    public string GotThis;
    public float DelayForType;
    public bool TypingDesc;
    public bool RecievedNew;


    void Start()
    {

        KeyObject[] K_Objects = FindObjectsOfType<KeyObject>();
        for (int i = 0; i < K_Objects.Length; i++)
        {
            K_Objects[i]._AutoTypeText = this;
        }

        DescriptionField.text = string.Empty;

        // The font swap needs a Translate component on this object; GetFont is the same method
        // Translate uses for its own Text.
        if (gameObject.GetComponent<Text>())
        {
            gameObject.GetComponent<Text>().font = gameObject.GetComponent<Translate>().GetFont(gameObject.GetComponent<Text>().font);
        }
    }

    public void ShowDescription(string desc)
    {

        if (!TypingDesc)
        {

            GotThis = desc;
            // GotThis keeps the untranslated key, while TypingThis holds the text that is actually
            // typed.
            TypingThis = gameObject.GetComponent<Translate>().GetTranslation(desc);
            StartCoroutine(TypeDesc());
        }
    }

    //печатать эти буквы
    IEnumerator TypeDesc()
    {
        yield return new WaitForEndOfFrame();
        foreach (char letter in TypingThis.ToCharArray())
        {
            // сама типизация
            if (DescriptionField)
            {
                TypingDesc = true;
                DescriptionField.text += letter; //добавление новов буквы
                // Pauses DelayForDot after every period and after the last letter, because the
                // field then equals TypingThis.
                if (letter.ToString() == "." || DescriptionField.text == TypingThis)
                {

                    yield return new WaitForSeconds(DelayForDot);

                    // In the scene named "Desc" the field is emptied after each such pause, so the
                    // text appears one sentence at a time and the end check below no longer
                    // matches.
                    if (SceneManager.GetActiveScene().name == "Desc")
                    {
                        DescriptionField.text = string.Empty;

                    }

                    if (DescriptionField.text == TypingThis)
                    {
                        yield return new WaitForSeconds(DelayForEnd);
                        DescriptionField.text = string.Empty;
                        TypingDesc = false;
                    }
                }

                yield return new WaitForSeconds(DelayForType);
            }

            else
            {
                break;  // катастрофическая ошибка, используй внимательнее
            }


        }
        TypingDesc = false;
    }
}
