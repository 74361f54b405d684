/*
 * Draws the main menu with OnGUI: background, share and more-games links, a one-time rating
 * button, and Play and Options buttons. The options panel switches control and sound settings,
 * saves each choice to PlayerPrefs at once, and outlines the current choice with the stroke style.
 * A full-screen ad is loaded at start and shown when Escape quits the app.
 */
using UnityEngine;

public class predMenu : MonoBehaviour {

    public GUIStyle phon, Button, ButtonStart, facebook, vk, twit, rating, BoxOptions,AxelControl,ButtonControl,stroke,close;
	public GUIStyle Text;
    bool options;
    /// <summary>
    /// These texts fill the Facebook feed dialog query, and every value is URL-escaped before it is
    /// joined into the link.
    /// </summary>
    private string link = "https://play.google.com/store/apps/details?id=com.example.TR", name = "Traffic Racing Revolution 4x4", caption = "Traffic Racing Revolution 4x4",
    description = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
    string Address = "http://twitter.com/intent/tweet",
    text = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.",
    url = "https://play.google.com/store/apps/details?id=com.example.TR",
    lang = "en";
    private string ApplicationLink = "https://play.google.com/store/apps/details?id=com.example.TR";
    private string Title = "Traffic Racing Revolution 4x4";
    private string Description = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
    private string AppId = "YOUR_FACEBOOK_APP_ID";
    private string ShareUrl = "http://www.facebook.com/dialog/feed";
    
    int rat, control, sound;
    void Start () {
        
		// The interstitial is requested at start so that it is ready to show when Escape is
		// pressed in Update.
		AdmobAd.Instance().LoadInterstitialAd(true); //Load full screen AD
		
		Button.fontSize = Screen.width / 70;
        ButtonStart.fontSize = Screen.width / 25;
        BoxOptions.fontSize = Screen.width / 70;
		Text.fontSize = Screen.width / 50;
    }
	
	void Update () {


        // Settings are read back from PlayerPrefs every frame, so the outline in the options panel
        // always reflects the saved value.
        control = PlayerPrefs.GetInt("control");
        sound = PlayerPrefs.GetInt("sound");
        rat = PlayerPrefs.GetInt("rat");
        if (Input.GetKey(KeyCode.Escape))
        {
			//Show full screen AD
            AdmobAd.Instance().ShowInterstitialAd();
            Application.Quit();
        }
    }

    void OnGUI()
    {

       GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, phon);


        if (GUI.Button(new Rect(0, Screen.height / 1.3f, Screen.width / 6, Screen.height / 10),"More games", Button))
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Galsania+Games");
        }



        if (GUI.Button(new Rect(10, Screen.height / 1.97f, Screen.width / 16, Screen.height /10), string.Empty, facebook))
        {
            Application.OpenURL(ShareUrl + "?app_id=" + AppId +
            "&link=" + WWW.EscapeURL(link) +
            "&name=" + WWW.EscapeURL(name) +
            "&caption=" + WWW.EscapeURL(caption) +
            "&description=" + WWW.EscapeURL(description) +
            "&redirect_uri=" + WWW.EscapeURL("https://www.facebook.com/"));
        }
        if (GUI.Button(new Rect(10, Screen.height / 1.6f, Screen.width / 16, Screen.height / 10), string.Empty, vk))
        {
            Application.OpenURL("http://m.vk.com/share.php?url=" + WWW.EscapeURL(ApplicationLink) +
            
            "&title=" + WWW.EscapeURL(Title) +
            "&description=" + WWW.EscapeURL(Description));
        }
        if (GUI.Button(new Rect(10, Screen.height / 2.59f, Screen.width / 16, Screen.height / 10), string.Empty, twit))
        {
            Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(text) +
            "&url=" + WWW.EscapeURL(url) +
            "&lang=" + WWW.EscapeURL(lang));
        }




        // The rating button shows only while the saved "rat" value is 0. Clicking it stores 1, so
        // the button stays hidden in later launches.
        if (rat == 0 && GUI.Button(new Rect(10, Screen.height / 50, Screen.width / 6, Screen.height /10), string.Empty, rating))
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Galsania+Games");
            rat = 1;
            PlayerPrefs.SetInt("rat", rat);
        }

        // Both branches are checked in the same pass, so clicking Options opens the panel at once,
        // and Play and Options stay hidden while it is open.
        if (!options)
        {

            if (GUI.Button(new Rect(Screen.width / 1.33f, Screen.height / 1.6f, Screen.width / 4, Screen.height /8), "Play", ButtonStart))
            {
                // Sets the static loadOpt.loadB flag before the garage scene is loaded.
                loadOpt.loadB = true;
                Application.LoadLevel("garaj");

            }
            if (GUI.Button(new Rect(Screen.width / 1.195f, Screen.height / 1.3f, Screen.width / 6, Screen.height / 10), "Options", Button))
            {
                options = true;
            }
        }
        if (options)
        {
            GUI.Box(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), "Options", BoxOptions);
            if (GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 3.95f, Screen.width / 30, Screen.height / 22),string.Empty, close) )
            {
               
                    options = false; 
                
            }






            // control 0 is the AxelControl choice and 1 is the ButtonControl choice. The stroke
            // box is drawn around whichever value is current.
            if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 3, Screen.width / 6, Screen.height / 10), string.Empty, AxelControl))
            {
                control = 0;
                PlayerPrefs.SetInt("control", control);
            }
            if (GUI.Button(new Rect(Screen.width / 1.8f, Screen.height / 3, Screen.width / 8, Screen.height / 10), string.Empty, ButtonControl))
            {
                control = 1;
                PlayerPrefs.SetInt("control", control);
            }

            if (control == 0)
            {
                GUI.Box(new Rect(Screen.width / 3.35f, Screen.height / 3.05f, (Screen.width / 5.7f), Screen.height / 8.9f), string.Empty, stroke);
            }
            if (control == 1)
            {
                GUI.Box(new Rect(Screen.width / 1.885f, Screen.height / 3.05f, (Screen.width / 5.7f), Screen.height / 8.9f), string.Empty, stroke);
            }


            GUI.Label(new Rect(Screen.width / 2.23f, Screen.height / 2, 0, 0), "Sound", Text);

            // By the button labels, a sound value of 0 means ON and 1 means OFF. A fresh install
            // reads 0 from GetInt, so sound starts on.
            if (GUI.Button(new Rect(Screen.width / 2.9f, Screen.height / 1.7f, Screen.width / 8, Screen.height / 10), "ON", Text))
            {
                sound = 0;
				
                PlayerPrefs.SetInt("sound", sound);
            }
            if (GUI.Button(new Rect(Screen.width / 1.65f, Screen.height / 1.7f, Screen.width / 8, Screen.height / 10), "OFF", Text))
            {
                sound = 1;
                PlayerPrefs.SetInt("sound", sound);
            }

            if (sound == 0)
            {
                GUI.Box(new Rect(Screen.width / 3f, Screen.height / 1.74f, (Screen.width / 15), Screen.height / 20), string.Empty, stroke);
            }
            if (sound == 1)
            {
                GUI.Box(new Rect(Screen.width / 1.66f, Screen.height / 1.74f, (Screen.width / 15), Screen.height / 20), string.Empty, stroke);
            }





        }
    }
}
