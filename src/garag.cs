/*
 * Runs the garage screen: cycling car models, buying cars with saved money, starting a race, and a
 * rewards panel that pays once per social share and for ad views. Almost all state lives in
 * PlayerPrefs. Update reloads selection, money, ownership, share flags and ad counters every
 * frame, and OnGUI writes each change straight back so the next Update sees it. Start preloads an
 * interstitial ad and starts a network probe whose result decides whether the ad button appears.
 */
using UnityEngine;
using System.Collections;

public class garag : MonoBehaviour {	
	
	public GUIStyle play, selectCarNext, selectCarBack,back,TextMoney,ButtonBuy,BoxBuy,ButtonYesNo,clock,freebie;
	public GUIStyle[] social;
	private float playerMoney;


	public GameObject[] car;
	bool socialB;
	int sociaFacebook;
	int sociaVK;
	int sociaTwitter;
	System.DateTime time = System.DateTime.Now;
	private const string Address = "http://twitter.com/intent/tweet";
	
	private const string text = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
	private const string url = "https://play.google.com/store/apps/details?id=com.example.trafficracing";
	private const string lang = "en";
	
	private const string link = "https://play.google.com/store/apps/details?id=com.example.trafficracing";
	private const string name = "Traffic Racing Revolution 4x4";
	private const string caption = "Traffic Racing Revolution 4x4";
	private const string description = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
	string ApplicationLink = "https://play.google.com/store/apps/details?id=com.example.trafficracing";
	string Title = "Traffic Racing Revolution 4x4";
	string Description = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
	/// <summary>
	/// Static index into car, saved under "indexCar"; Update overwrites it from the saved value
	/// every frame.
	/// </summary>
	public static int indexCar = 0;
	string AppId ="YOUR_FACEBOOK_APP_ID";
	string ShareUrl = "http://www.facebook.com/dialog/feed";
	int advertising;
	int adverTime;
	int adverB;

	bool internetAvailable;

	/// <summary>
	/// Saved ownership flag of the selected car, 1 when owned and 0 otherwise; OnGUI uses it to
	/// choose between the buy controls and the play button.
	/// </summary>
	public static int carOwned;
	int price;
	public int[] priceCar;
	bool buyCar;
	// Use this for initialization
	void Start () {


		AdmobAd.Instance().LoadInterstitialAd(true);
		StartCoroutine(wwwGETUrl());
		TextMoney.fontSize = Screen.width / 60;
		ButtonBuy.fontSize = Screen.width / 40;
		BoxBuy.fontSize = Screen.width / 40;
		ButtonYesNo.fontSize = Screen.width / 50;
		freebie.fontSize = Screen.width / 75;
		
		// Marks the first car as owned on every start, so index 0 never shows the buy controls and
		// needs no price.
		PlayerPrefs.SetInt("car_0",1);


	}


	/// <summary>
	/// Any request error counts as no connection; until the request finishes internetAvailable
	/// keeps its default false, so the ad button stays hidden.
	/// </summary>
	IEnumerator wwwGETUrl()
	{
				
		WWW www =new WWW("https://www.google.com");
		
		yield return www;
		    
		if(!string.IsNullOrEmpty(www.error))
		{          
			internetAvailable = false;
			
			
		}
		else
		{
			
			internetAvailable = true;
		}       

	}


	
	// Update is called once per frame
	void Update () {

		// Reread each frame, so a selection made in OnGUI must be saved to PlayerPrefs first or it
		// would be lost.
		indexCar = PlayerPrefs.GetInt("indexCar");
		for(int i =0; i < car.Length; i++){

			car[i].SetActive(false);
		}


		// All models are hidden, then only the selected one is shown; indexCar must stay below
		// car.Length.
		car[indexCar].SetActive(true);	
		playerMoney = PlayerPrefs.GetFloat("playerMoney");

		sociaFacebook = PlayerPrefs.GetInt ("sociaFacebook");
		sociaVK = PlayerPrefs.GetInt ("sociaVK");
		sociaTwitter = PlayerPrefs.GetInt ("sociaTwitter");

		advertising = PlayerPrefs.GetInt ("advertising");
		adverB = PlayerPrefs.GetInt ("adverB");
		adverTime = PlayerPrefs.GetInt ("adverTime");
		time = System.DateTime.Now;

		// Once five views are counted, the current hour is stored a single time and adverB blocks
		// restamping. Example: a fifth view during hour 14 stores 14, and at hour 15 the check
		// below clears the count.
		if (advertising >= 5 && adverB == 0) {
						adverTime = time.Hour;
						PlayerPrefs.SetInt ("adverTime", adverTime);
						Debug.Log (adverTime);
						adverB = 1;
						PlayerPrefs.SetInt ("adverB", adverB);
				}

		// The lock lifts once the saved hour differs from the current one.
		if (adverB == 1 && adverTime > time.Hour || adverB == 1 && adverTime < time.Hour) {
			advertising = 0;
			PlayerPrefs.SetInt ("advertising", advertising);
			adverB = 0;
			PlayerPrefs.SetInt ("adverB", adverB);
				}
				

		

		
	


				carOwned = PlayerPrefs.GetInt ("car_" + indexCar);
				
		
		
		// Car n from 1 to 8 costs priceCar[n - 1], so index 3 uses priceCar[2]; index 0 leaves
		// price unchanged, which never shows because car_0 is always owned.
		if (indexCar == 1) {
			price = priceCar [0];		
		}
		
		if (indexCar == 2) {
			price = priceCar [1];					
		}
		
		if (indexCar == 3) {
			price = priceCar [2];
		}
		
		if (indexCar == 4) {
			price = priceCar [3];
		}
		
		if (indexCar == 5) {
			price = priceCar [4];
		}
		
		if (indexCar == 6) {
			price = priceCar [5];
		}
		
		if (indexCar == 7) {
			price = priceCar [6];
			
		}
		
		if (indexCar == 8) {
			price = priceCar [7];
			
		}

	
	}

	void OnGUI(){

		
		// carOwned 0 means the shown car is not owned, so the buy controls replace the play button.
		if (carOwned == 0) {

			// buyCar switches between the price button and the Yes/No confirmation; it is not
			// saved, so it resets when the scene loads.
			if(buyCar == false){
				GUI.Label(new Rect(Screen.width /2.4f,Screen.height /3.5f ,Screen.width/6, Screen.height /2.8f),"", clock);
				
				if(GUI.Button (new Rect (Screen.width/2.31f, Screen.height/1.5f, Screen.width/7, Screen.height/12), price + "$", ButtonBuy)){

					buyCar = true;
				}
			}
			if(buyCar == true){
				GUI.Label(new Rect(Screen.width /3.1f,Screen.height /3.5f ,Screen.width/3, Screen.height /8),"Buy for " + price + "$", BoxBuy);
				if(GUI.Button (new Rect (Screen.width/1.95f, Screen.height/2.3f, Screen.width/8, Screen.height/14), "No", ButtonYesNo)){
					
					buyCar = false;

				}

				// The button is drawn before money is checked: with 300 money and a price of 500,
				// Yes does nothing and the dialog stays open. On success the next Update reads
				// carOwned as 1.
				if(GUI.Button (new Rect (Screen.width/2.9f, Screen.height/2.3f, Screen.width/8, Screen.height/14), "Yes", ButtonYesNo) && price <= playerMoney){
					
					PlayerPrefs.SetInt("car_" + indexCar,1);
					playerMoney -= price;
					PlayerPrefs.SetFloat("playerMoney",playerMoney);
					buyCar = false;
					
				}
			}
		}
		
		GUI.Label(new Rect(Screen.width/1.03f,Screen.height/30, 0,0),Mathf.Round(playerMoney) + " $",TextMoney);
		
		if (carOwned != 0 && GUI.Button (new Rect (Screen.width/1.18f, Screen.height/1.15f, Screen.width/8, Screen.height/11), "", play)){
			loadOpt.loadB = true;
			PlayerPrefs.SetInt("indexCar",indexCar);
			Application.LoadLevel ("gameMode");
		}


		if (GUI.Button (new Rect (Screen.width / 30f, Screen.height/1.15f, Screen.width /8, Screen.height / 11), "", back)) {
			loadOpt.loadB = true;

			AdmobAd.Instance().ShowInterstitialAd();
			Application.LoadLevel ("predMenu");}


		if (GUI.Button (new Rect (Screen.width/90f, Screen.height/2.15f, Screen.width/ 11, Screen.height/7), "", selectCarBack)) {
			// Selection wraps: back from 0 goes to the last car, and next from the last car
			// returns to 0.
			if(indexCar > 0){indexCar -= 1;} else {indexCar = car.Length - 1;}
			PlayerPrefs.SetInt("indexCar", indexCar);
				
		}

		if (GUI.Button (new Rect (Screen.width/1.11f, Screen.height/2.15f, Screen.width/ 11, Screen.height/7), "", selectCarNext)) {
						
			if(indexCar < car.Length-1){indexCar += 1;}else{indexCar = 0;}
			
			PlayerPrefs.SetInt("indexCar", indexCar);
					
		}
		
		// Opens the rewards panel, which stays open until close is pressed.
		if (GUI.Button (new Rect (Screen.width/1.14f, Screen.height/15, Screen.width/10, Screen.height/25), "Freebuy", freebie)) {
			socialB = true;
		}
		if (socialB == true) {
			// Each share button vanishes once its saved flag is 1, so each network pays 1000 only
			// once; the money is granted before the share page opens.
			if(sociaFacebook == 0){if( GUI.Button (new Rect (Screen.width / 6, Screen.height / 3, Screen.width / 5, Screen.height / 4), "", social [0]) ){
					
		        	sociaFacebook = 1;
					PlayerPrefs.SetInt("sociaFacebook", sociaFacebook);
					playerMoney += 1000;
					PlayerPrefs.SetFloat("playerMoney",playerMoney);
					Application.OpenURL(ShareUrl
				                        + "?app_id=" + AppId
				                        +"&link="+WWW.EscapeURL(link)
				                        +"&name="+WWW.EscapeURL(name)
				                        +"&caption="+WWW.EscapeURL(caption)
				                        +"&description="+WWW.EscapeURL(description)
				                        +"&redirect_uri="+WWW.EscapeURL("https://www.facebook.com/"));
					}}

			if(sociaTwitter == 0){if( GUI.Button (new Rect (Screen.width / 2.5f, Screen.height / 3, Screen.width / 5, Screen.height / 4), "", social [1])){


				sociaTwitter = 1;
				PlayerPrefs.SetInt("sociaTwitter", sociaTwitter);
				playerMoney += 1000;
				PlayerPrefs.SetFloat("playerMoney",playerMoney);
				Application.OpenURL(Address
				                    +"?text="+WWW.EscapeURL(text)
				                    +"&url="+WWW.EscapeURL(url)
				                    +"&lang="+WWW.EscapeURL(lang));

				}}

			if(sociaVK == 0){if( GUI.Button (new Rect (Screen.width / 1.58f, Screen.height / 3, Screen.width / 5, Screen.height / 4), "", social [2]) ){
				

				sociaVK = 1;
				PlayerPrefs.SetInt("sociaVK", sociaVK);
				playerMoney += 1000;
				PlayerPrefs.SetFloat("playerMoney",playerMoney);
				Application.OpenURL("http://m.vk.com/share.php?url=" + WWW.EscapeURL(ApplicationLink) + "&title=" + WWW.EscapeURL(Title) + "&description=" + WWW.EscapeURL(Description));

					}}

			// Shown only while fewer than five views are counted and the probe succeeded; each
			// press saves one more view and loads the advertising scene.
			if(advertising < 5 && internetAvailable == true){if( GUI.Button (new Rect (Screen.width / 2.5f, Screen.height / 20, Screen.width / 5, Screen.height / 4), "", social [3]) ){
					AdmobAd.Instance().ShowInterstitialAd();	         	
					advertising += 1;
					PlayerPrefs.SetInt("advertising", advertising);
					Application.LoadLevel("advertising");
					}}
			if (GUI.Button (new Rect (Screen.width / 2.35f, Screen.height/1.6f, Screen.width /7, Screen.height / 12), "close", ButtonYesNo)) {
				socialB = false;
			}

		}
		
	}


}
