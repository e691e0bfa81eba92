using UnityEngine;

/// <summary>
/// Keeps this object's GUIText in the current language.
/// </summary>
public class LocalizedGUIText : MonoBehaviour {
    public string localizedKey = "INSERT_KEY_HERE";
	
    void Start() {
		LanguageManager thisLanguageManager = LanguageManager.Instance;
        //Register for the OnChangeLanguage event
        thisLanguageManager.OnChangeLanguage += OnChangeLanguage;
		// This call sets the text once at start, before any language change fires.
		OnChangeLanguage(thisLanguageManager);
    }

    //Perform any updating we need to when the language is changed
    void OnChangeLanguage(LanguageManager thisLanguageManager) {
        // Needs a GUIText component on the same GameObject.
        guiText.text = LanguageManager.Instance.GetTextValue(localizedKey);
    }
}
