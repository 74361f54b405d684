/*
 * Counts down ten seconds and shows the rounded remaining time near the top right. When the timer
 * runs out, it loads the garage scene and adds 500 to the saved money.
 */
using UnityEngine;

public class backLevel : MonoBehaviour { 
	float playerMoney;
	float timer = 10;
	// Use this for initialization
	void Start () {
		timer = 10;
		playerMoney = PlayerPrefs.GetFloat ("playerMoney");

	}

	// Update is called once per frame
	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				Application.LoadLevel("garaj");
				playerMoney += 500;
				PlayerPrefs.SetFloat("playerMoney", playerMoney);
			}		
		}
	}
	
	void OnGUI ()
	{
		GUI.Label (new Rect (Screen.width /1.05f, Screen.height / 50, 20, 20), Mathf.Round(timer)+"");
	}
}
