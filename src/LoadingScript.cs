/*
 * Sets up the title screen. It applies the saved volume (1 when none is stored), chooses the
 * localization language, signs in to the platform's game service and fills the four menu labels
 * with localized text. The system language is used only when it is supported; otherwise English is
 * the default.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
    public tk2dTextMesh NewGame;
    public tk2dTextMesh Rate;
    public tk2dTextMesh Score;
    public tk2dTextMesh Title;
	void Start () {

	AudioListener.volume=PlayerPrefs.GetInt("volume",1);
	  string  currentLocale = LanguageManager.Instance.GetSystemLanguage();
			if(LanguageManager.Instance.IsLanguageSupported(currentLocale))
			{ 
				Debug.Log(currentLocale);
			LanguageManager.Instance.SetDefaultLanguage(currentLocale);
		}
			else
						{LanguageManager.Instance.SetDefaultLanguage("en");
		}

						// Android signs in through the Google Play connection. Every other
						// platform authenticates the Social local user, whose result callback is
						// empty.
						if (Application.platform == RuntimePlatform.Android) {
								Singletone<GooglePlayConnection>.instance.start(5);
								Singletone<GooglePlayConnection>.instance.connect ();
		} 
		else 
		
		Social.localUser.Authenticate(OnGameCenterInit);

		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.NaCl)
						Rate.text = LanguageManager.Instance.GetTextValue ("Follow");
				else
						Rate.text = LanguageManager.Instance.GetTextValue ("Rate");
		
		NewGame.text=LanguageManager.Instance.GetTextValue("New");
		Score.text=LanguageManager.Instance.GetTextValue("Scores");
		Title.text=LanguageManager.Instance.GetTextValue("Title");
		// Commit rebuilds each tk2d text mesh so that the new text appears.
		Rate.Commit();
		Score.Commit();
		NewGame.Commit();
		Title.Commit();
	}

	void OnGameCenterInit (bool success)
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
