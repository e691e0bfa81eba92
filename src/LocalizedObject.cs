/*
 * Declares a language-change callback taking a LanguageManager, and an enum of localized content
 * kinds.
 */
using UnityEngine;

public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguage);

public enum LocalizedObjectType {
	STRING,
	GAME_OBJECT, 
	AUDIO,
	TEXTURE,
	INVALID
}
