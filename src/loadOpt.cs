using UnityEngine;

/// <summary>
/// Shows a "loading..." label while a scene change is pending; other scripts set loadB before
/// calling LoadLevel.
/// </summary>
public class loadOpt : MonoBehaviour {
	public static bool loadB = false;
	public GUIStyle text;
	// Use this for initialization
	void Start () {
		// Cleared on each scene start so the label does not carry over from the previous scene.
		loadB = false;

		// Font scales with screen width, for example 1000 pixels wide gives size 20.
		text.fontSize = Screen.width / 50;
		text.normal.textColor = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI ()
	{	

	
	if(loadB ==true) {GUI.Label (new Rect (Screen.width / 2.4f, Screen.height / 2.5f , 150, 30), "loading...", text);}
	}
}
