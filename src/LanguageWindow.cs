/*
 * Builds the language picker. Awake makes one button per entry of the internal language list and
 * labels it with the matching display name. Each button passes its index to SetLanguage, which
 * switches I2 Localization's current language only when I2 has that name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageWindow : MonoBehaviour
{
    public GameObject languagePrefab;

    public Transform contentParent;

    /// <summary>
    /// This array and languageNames are parallel and must stay the same length and order. Index i in
    /// one is the display name for index i in the other. An entry here must match an I2 language
    /// name for SetLanguage to have any effect.
    /// </summary>
    private readonly string[] languages =
    {
        "English", "Chinese", "Danish", "Croatian", "Dutch", "French", "Italian", "Finnish", "Polish", "Russian", "Portuguese", "Spanish", "Swedish", "Japanese",
        "Korean", "Portuguese (Brazil)", "Chinese (Simplified)", "Hindi", "Ukrainian", "Filipino", "Hebrew", "Norwegian", "Romanian", "Punjabi", "Esperanto",
        "Greek", "Serbian", "Swahili", "Thai", "Indonesian", "Armenian", "Arabic", "German", "French (Belgium)", "Turkish", "Vietnamese", "Hungarian", "Urdu", "Catalan"
    };

    private readonly string[] languageNames =
        { "English", "中文", "dansk", "Hrvatski", "Nederlands", "français", "italiano", "suomi", "polski", "Русский язык", "português", "español", "svenska",
        "日本語", "한국어", "Português do Brasil", "汉语", "हिन्दी", "українська мова", "Wikang Filipino", "Hebrew", "norsk", "română",
        "ਪੰਜਾਬੀ / ﺏﺎﺠﻨﭘ", "Esperanto", "ελληνικά", "српски језик", "Kiswahili", "ภาษาไทย", "Bahasa Indonesia", "Հայերէն",
         "العَرَبِيَّة /  عَرَبِيّ", "Deutsch", "français de Belgique", "Türkçe", "tiếng việt", "magyar", "اردو", "català" };

    public Color[] colours;

    void Awake()
    {
        for (int i = 0; i < languages.Length; i++)
        {
            // colours must hold at least two entries. The i % 2 index alternates rows: indices 0
            // and 2 get colours[0], and index 1 gets colours[1].
            CreateButton(languages[i], languageNames[i], i, colours[i % 2]);
        }
    }

    private void CreateButton(string buttonName, string buttonTitle, int id, Color colour)
    {
        GameObject obj = Instantiate(languagePrefab);

        // False keeps the prefab's local layout values instead of preserving its world position
        // under the new parent. The scale is then forced to one.
        obj.transform.SetParent(contentParent, false);
        obj.transform.localScale = Vector3.one;
        obj.name = buttonName;

        // The prefab's first child must carry the label Text. The GameObject itself takes the
        // internal language name.
        Text text = obj.transform.GetChild(0).GetComponent<Text>();
        text.text = buttonTitle;

        Button button = obj.GetComponent<Button>();
        // id is this call's own parameter, so each listener keeps its own index.
        button.onClick.AddListener(() => SetLanguage(id));

        Image image = obj.GetComponent<Image>();
        image.color = colour;        
    }

    public void SetLanguage(int id)
    {
        // A name I2 does not have leaves the current language unchanged.
        if (I2.Loc.LocalizationManager.HasLanguage(languages[id]))
        {
            I2.Loc.LocalizationManager.CurrentLanguage = languages[id];
        }        
    }
}
