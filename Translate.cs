/*
 * Translates UI strings and fonts according to the language stored in PlayerPrefs. Start maps
 * "Eng" or a missing value to column 0 and "Rus" to column 1. If the object has a Text, Start then
 * replaces its text and font. GetTranslation and GetFont are also called by AutoTypeText and
 * IntroText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; // язык

public class Translate : MonoBehaviour
{
    // Start is called before the first frame update

    public string currentLanguage = string.Empty;
    public int TranslationIndex;
    public List<Translation> TranslatedText = new List<Translation> { new Translation() };
    public Font[] addaptedFonts = new Font[2];
    void Start()
    {

        if (PlayerPrefs.HasKey("Language"))
        {

            currentLanguage = PlayerPrefs.GetString("Language");

        }
        else
        {

            currentLanguage = string.Empty;
        }

        // Any other stored language leaves TranslationIndex at its serialized value.
        if (currentLanguage == "Eng" || currentLanguage == string.Empty)
        {
            TranslationIndex = 0;
        }

        else if (currentLanguage == "Rus")
        {
            TranslationIndex = 1;
        }

        if (gameObject.GetComponent<Text>())
        {
            gameObject.GetComponent<Text>().text = GetTranslation(gameObject.GetComponent<Text>().text);
            gameObject.GetComponent<Text>().font = GetFont(gameObject.GetComponent<Text>().font);
        }
    }

    public string GetTranslation(string OriginalText)
    {
        for (int i = 0; i < TranslatedText.Count; i++)
        {
            for (int j = 0; j < TranslatedText[i].translations.Length; j++)
            {
                //первое слово из каждого массива есть дефолтное строкой ниже, ибо это наиболее частый язык в интерфейсе
                if (OriginalText == TranslatedText[i].translations[0])
                {
                    // Each entry's first string is the lookup key; for example, with
                    // {"English","Русский"} and index 1, "English" returns "Русский".
                    return TranslatedText[i].translations[TranslationIndex];
                }
            }
        }

        //ошибка если мы не можем трансформировать из-за неудачного совпадения

        Debug.LogError("Не могу перевести:\n*********\n" + OriginalText + "\n*********");
        // Unmatched text is logged and returned unchanged, so callers still have something to
        // display.
        return OriginalText;
    }

    public Font GetFont(Font OriginalFont)
    {
        for (int i = 0; i < addaptedFonts.Length; i++)
        {
            // Only the first font is compared as the key, and a match returns the font at
            // TranslationIndex, so the array needs one font per language.
            if (OriginalFont == addaptedFonts[0])
            {
                return addaptedFonts[TranslationIndex];
            }
        }

        Debug.LogError(gameObject.name + " не имеет фонт для " + OriginalFont.name + " для языка " + currentLanguage + ", проверь этот объект и массив");
        return OriginalFont;
    }

    [System.Serializable]
    public class Translation
    {

        [TextArea(2, 4)]
        public string[] translations = { "English", "Русский" };
    }


}
