/*
 * Draws the mode and track selection screen: a background, a back button to the garage, and the
 * saved best result for each mode under its button. The int modeGame chooses which panel is drawn.
 * Picking a mode saves it under the "modeGame" key, and the next OnGUI pass draws three track
 * buttons, each loading a track scene. Every scene change first sets loadOpt.loadB so the loading
 * label shows.
 */
using UnityEngine;

public class gameMode : MonoBehaviour {
	public GUIStyle phonGameMode;
	public GUIStyle withoutCounter;
	public GUIStyle overTheCounter;
	public GUIStyle[] road;
	public GUIStyle text;
	public GUIStyle Button;
	
	/// <summary>
	/// 0 shows the mode choice and 1 or 2 shows the track list; nothing on this screen sets it back
	/// to 0.
	/// </summary>
	int modeGame;
	
	float recordWithout;
	float recordOver;

	// Use this for initialization
	void Start () {
		text.fontSize = Screen.width / 50;
		recordWithout = PlayerPrefs.GetFloat ("recordWithout");
		recordOver = PlayerPrefs.GetFloat ("recordOver");
			}
	
	// Update is called once per frame
	void Update () {

		}

	void OnGUI ()
	{

		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "", phonGameMode);

		if (GUI.Button (new Rect (Screen.width / 30f, Screen.height / 1.15f, Screen.width / 8, Screen.height / 11), "", Button)) {
			loadOpt.loadB = true;
			Application.LoadLevel ("garaj");}

		if (modeGame == 0) {
			// Records are stored as floats and rounded for display, so 123.6 shows as 124.
			GUI.Label (new Rect (Screen.width / 2.85f, Screen.height / 1.48f, 0, 0), "" + Mathf.Round(recordWithout), text);
			if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 3, Screen.width / 4.8f, Screen.height / 3), "", withoutCounter)) {
				modeGame = 1;
				PlayerPrefs.SetInt ("modeGame", modeGame);
			}


			GUI.Label (new Rect (Screen.width / 1.535f, Screen.height / 1.48f, 0, 0), "" + Mathf.Round(recordOver), text);
			if (GUI.Button (new Rect (Screen.width / 1.83f, Screen.height / 3, Screen.width / 4.8f, Screen.height / 3), "", overTheCounter)) {
				modeGame = 2;
				PlayerPrefs.SetInt ("modeGame", modeGame);
			}
		}

		if (modeGame == 1) {
			if (GUI.Button (new Rect (Screen.width / 6, Screen.height / 2.5f, Screen.width / 5, Screen.height / 5), "", road [0])) {
				loadOpt.loadB = true;
				Application.LoadLevel ("track_2");}


			if (GUI.Button (new Rect (Screen.width / 2.49f, Screen.height / 2.5f, Screen.width / 5, Screen.height / 5), "", road [1])) {
				loadOpt.loadB = true;
				Application.LoadLevel ("track_3");}

			if (GUI.Button (new Rect (Screen.width / 1.57f, Screen.height / 2.5f, Screen.width / 5, Screen.height / 5), "", road [2])) {
				loadOpt.loadB = true;
				Application.LoadLevel ("track_4");}
		}
		// Mode 2 draws the same three buttons and scenes as mode 1, so here the modes differ only
		// in the saved "modeGame" value.
		if(modeGame == 2){
			if (GUI.Button (new Rect (Screen.width / 6, Screen.height / 2.5f, Screen.width / 5, Screen.height / 5), "", road [0])) {
				loadOpt.loadB = true;
				Application.LoadLevel ("track_2");}
			
			
			if (GUI.Button (new Rect (Screen.width / 2.49f, Screen.height / 2.5f, Screen.width / 5, Screen.height / 5), "", road [1])) {
				loadOpt.loadB = true;
				Application.LoadLevel ("track_3");}
			
			if (GUI.Button (new Rect (Screen.width / 1.57f, Screen.height / 2.5f, Screen.width / 5, Screen.height / 5), "", road [2])) {
				loadOpt.loadB = true;
				Application.LoadLevel ("track_4");}
		}
	}
}
