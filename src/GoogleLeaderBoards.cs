/*
 * Loads the saved score in Awake, or 0 if none is stored, and draws it with a localized label in a
 * score box. Font sizes follow the screen width.
 */
using UnityEngine;

public class GoogleLeaderBoards : MonoBehaviour
{
	public Texture ShareButton;

	public GUISkin ShareGUISkin;

	public int Score;

	private string LeaderBoard = "YOUR_LEADERBOARD_ID";

	private LanguageManager thisLanguageManager;

	public GoogleLeaderBoards()
	{
	}

	private void Awake()
	{
		if (PlayerPrefs.HasKey("Score"))
		{
			this.Score = PlayerPrefs.GetInt("Score");
		}
		else
		{
			this.Score = 0;
		}
	}

	/// <summary>
	/// Sizes are written into the ShareGUISkin asset itself, so every GUI that uses that skin sees
	/// them. The bands are 1200 and up, 901 to 1199, 601 to 900, and 600 or less.
	/// </summary>
	private void OnGUI()
	{
		GUI.skin = this.ShareGUISkin;
		if (Screen.width >= 1200)
		{
			this.ShareGUISkin.button.fontSize = 30;
			this.ShareGUISkin.box.fontSize = 30;
			this.ShareGUISkin.textArea.fontSize = 40;
		}
		else if (Screen.width > 900)
		{
			this.ShareGUISkin.button.fontSize = 21;
			this.ShareGUISkin.box.fontSize = 25;
			this.ShareGUISkin.textArea.fontSize = 28;
		}
		else if (Screen.width <= 600)
		{
			this.ShareGUISkin.button.fontSize = 14;
			this.ShareGUISkin.box.fontSize = 14;
			this.ShareGUISkin.textArea.fontSize = 18;
		}
		else
		{
			this.ShareGUISkin.button.fontSize = 19;
			this.ShareGUISkin.box.fontSize = 19;
			this.ShareGUISkin.textArea.fontSize = 23;
		}
		Rect shareRect = GUIHelper.screenRect(0.1f, 0.4f, 0.3f, 0.2f);
		Rect scoreRect = GUIHelper.screenRect(0.1f, 0.25f, 0.2f, 0.12f);
		// thisLanguageManager is set in Start, which Unity runs before the first OnGUI.
		GUI.TextArea(scoreRect, string.Concat(this.thisLanguageManager.GetTextValue("Menu.Score"), this.Score));
	}

	private void Start()
	{
		this.thisLanguageManager = LanguageManager.Instance;
	}

	private void Update()
	{
	}
}
