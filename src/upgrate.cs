/*
 * Runs a garage upgrade and progress screen with Unity's immediate-mode GUI, keeping all state in
 * PlayerPrefs. Start scales fonts to the screen width and loads the six goal statistics and their
 * reward-claimed flags once. Update runs every frame: it rereads the selected car's upgrade levels
 * and the money, picks prices, turns the statistics into percentages, pays a one-time 5000 reward
 * per finished goal, and sizes the stat bars. OnGUI draws from those fields and, when the player
 * buys an upgrade, writes the new level and money straight back to PlayerPrefs. garag.indexCar
 * picks the per-car keys, and garag.carOwned must be 1 for anything to show.
 */
using UnityEngine;
using AnimationOrTween;

public class upgrate : MonoBehaviour {

	public GUIStyle button;
	public GUIStyle buttonUpgrade;
	public GUIStyle polosa;
	public GUIStyle ramka;
	public GUIStyle Text;
	public GUIStyle progresText;
	public GUIStyle[] rating;
	 
	/// <summary>
	/// Upgrade levels of the current car, 0 to 3, kept as floats to match the PlayerPrefs float
	/// keys.
	/// </summary>
	float maxSpeed;
	float maxTorque;
	float maxControl;
	float money;
	float priceSpeed;
	float priceTorque;
	float priceControl;
	/// <summary>
	/// Full width of a bar frame, in pixels; the filled part of a bar is drawn over it.
	/// </summary>
	float barLength;
	float speedBar;
	float torqueBar;
	float controlBar;
	float distance;
	float overtaking;
	float timeGame;
	float overTheCounter;
	float km100;
	float recordPoint;
	/// <summary>
	/// Reward flags: 0 means the goal's 5000 has not been paid yet, 1 means it has been paid and
	/// the goal's badge is shown.
	/// </summary>
	int distanceLoad;
	int overtakingLoad;
	int timeGameLoad;
	int overTheCounterLoad;
	int km100Load;
	int recordPointLoad;
	
	float distancePercentage;
	float overtakingPercentage;
	float timeGamePercentage;
	float overTheCounterPercentage;
	float km100Percentage;
	float recordPointPercentage;
	
	/// <summary>
	/// Toggled by the "improve" and "progress" buttons to show or hide the purchase row and the
	/// goal panel.
	/// </summary>
	bool improve=false;
	bool progress=false;

	void Start () {
	
		// Sizes use integer division of the width, so a 1200-pixel screen gives button text size
		// 20 and Text size 17.
		button.fontSize=Screen.width/60;
		buttonUpgrade.fontSize=Screen.width/70;
		Text.fontSize=Screen.width/70;
		barLength = Screen.width/6;
		ramka.fontSize=Screen.width/100;
		progresText.fontSize=Screen.width/100;
		// The statistics are read only here, so the percentages reflect their values when the
		// scene starts.
		distance = PlayerPrefs.GetFloat("distance");
		overtaking = PlayerPrefs.GetFloat("overtaking");
		timeGame = PlayerPrefs.GetFloat("timeGame");
		overTheCounter = PlayerPrefs.GetFloat("overTheCounter");
		km100 = PlayerPrefs.GetFloat("km100");
		recordPoint = PlayerPrefs.GetFloat("recordPoint");
		distanceLoad = PlayerPrefs.GetInt("distanceLoad");
		overtakingLoad = PlayerPrefs.GetInt("overtakingLoad");
		timeGameLoad = PlayerPrefs.GetInt("timeGameLoad");
		overTheCounterLoad = PlayerPrefs.GetInt("overTheCounterLoad");
		km100Load = PlayerPrefs.GetInt("km100Load");
		recordPointLoad = PlayerPrefs.GetInt("recordPointLoad");
	}
	
	void Update () {

		// Keys are per car, so indexCar 2 reads "maxSpeed_2". They are reread every frame, so a
		// purchase made in OnGUI shows up on the next frame.
		maxSpeed = PlayerPrefs.GetFloat("maxSpeed_"+garag.indexCar);
		maxTorque = PlayerPrefs.GetFloat("maxTorque_"+garag.indexCar);
		maxControl = PlayerPrefs.GetFloat("maxControl_"+garag.indexCar);
		money=PlayerPrefs.GetFloat("playerMoney");
		
		// Levels 0, 1 and 2 cost 500, 1000 and 1500. At level 3 no branch matches and the price
		// keeps its old value, but OnGUI hides the price and blocks the purchase from level 3 on.
		if(maxSpeed==0)priceSpeed=500;
		if(maxSpeed==1)priceSpeed=1000;
		if(maxSpeed==2)priceSpeed=1500;
		if(maxTorque==0)priceTorque=500;
		if(maxTorque==1)priceTorque=1000;
		if(maxTorque==2)priceTorque=1500;
		if(maxControl==0)priceControl=500;
		if(maxControl==1)priceControl=1000;
		if(maxControl==2)priceControl=1500;
		
		// Percentage is the statistic divided by its target (100, 1000, 18000, 50, 600, 50000)
		// times 100, with no cap at 100. For example, 250 overtakes gives 25%.
		distancePercentage=distance/100*100;
		overtakingPercentage=overtaking/1000*100;
		timeGamePercentage=timeGame/18000*100;
		overTheCounterPercentage=overTheCounter/50*100;
		km100Percentage=km100/600*100;
		recordPointPercentage=recordPoint/50000*100;

		// Setting the flag to 1 and saving it makes the reward pay only once. The money is saved
		// at once, because the next frame reloads it from PlayerPrefs.
		if(distanceLoad==0 && distancePercentage>=100){
				 distanceLoad=1;
				 PlayerPrefs.SetInt("distanceLoad",distanceLoad);
				 money+=5000;
				 PlayerPrefs.SetFloat("playerMoney",money);
			}
		if(overtakingLoad==0 && overtakingPercentage>=100){
				 overtakingLoad=1;
				 PlayerPrefs.SetInt("overtakingLoad",overtakingLoad);
				 money+=5000;
				 PlayerPrefs.SetFloat("playerMoney",money);
			}
		if(timeGameLoad==0 && timeGamePercentage>=100){
				 timeGameLoad=1;
				 PlayerPrefs.SetInt("timeGameLoad",timeGameLoad);
				 money+=5000;
				 PlayerPrefs.SetFloat("playerMoney",money);
			}
		if(overTheCounterLoad==0 && overTheCounterPercentage>=100){
				overTheCounterLoad=1;
				PlayerPrefs.SetInt("overTheCounterLoad",overTheCounterLoad);
				money+=5000;
				PlayerPrefs.SetFloat("playerMoney",money);
			}
		if(km100Load==0 && km100Percentage>=100){
				km100Load=1;
				PlayerPrefs.SetInt("km100Load",km100Load);
				money+=5000;
				PlayerPrefs.SetFloat("playerMoney",money);
			}
		if(recordPointLoad==0 && recordPointPercentage >=100){
				recordPointLoad=1;
				PlayerPrefs.SetInt("recordPointLoad",recordPointLoad);
				money+=5000;
				PlayerPrefs.SetFloat("playerMoney",money);
			}
		
		// Bar width is (Screen.width/6)·(level + car base)/30, with a per-car base. For example,
		// width 1200, car 6 and speed level 3 give 200·23/30 ≈ 153 pixels. Any indexCar other than
		// 0 to 7 leaves the bars at their last values.
		if(garag.indexCar==0){
			speedBar = Screen.width/6*maxSpeed/30;
			torqueBar = Screen.width/6*maxTorque/30;
			controlBar = Screen.width/6*maxControl/30;
		}
		if(garag.indexCar==1){
			speedBar = Screen.width/6*(maxSpeed+3)/30;
			torqueBar = Screen.width/6*(maxTorque+3)/30;
			controlBar = Screen.width/6*(maxControl+2)/30;
		}
		if(garag.indexCar==2){
			speedBar = Screen.width/6*(maxSpeed+4)/30;
			torqueBar = Screen.width/6*(maxTorque+6)/30;
			controlBar = Screen.width/6*(maxControl+6)/30;
		}
		if(garag.indexCar==3){
			speedBar = Screen.width/6*(maxSpeed+8)/30;
			torqueBar = Screen.width/6*(maxTorque+9)/30;
			controlBar = Screen.width/6*(maxControl+7)/30;
		}
		if(garag.indexCar==4){
			speedBar = Screen.width/6*(maxSpeed+10)/30;
			torqueBar = Screen.width/6*(maxTorque+12)/30;
			controlBar = Screen.width/6*(maxControl+6)/30;
		}
		if(garag.indexCar==5){
			speedBar = Screen.width/6*(maxSpeed+15)/30;
			torqueBar = Screen.width/6*(maxTorque+14)/30;
			controlBar = Screen.width/6*(maxControl+8)/30;
		}
		if(garag.indexCar==6){
			speedBar = Screen.width/6*(maxSpeed+20)/30;
			torqueBar = Screen.width/6*(maxTorque+20)/30;
			controlBar = Screen.width/6*(maxControl+12)/30;
		}
		if(garag.indexCar==7){
			speedBar = Screen.width/6*(maxSpeed+6)/30;
			torqueBar = Screen.width/6*(maxTorque+8)/30;
			controlBar = Screen.width/6*(maxControl+7)/30;
		}
	}
	
	//показ у пользователя
	void OnGUI() {
	
			// Nothing on this screen is drawn unless the selected car is owned.
			if(garag.carOwned==1){
				GUI.Label(new Rect(Screen.width/8,Screen.height/40,0,0),"speed",Text);
				GUI.Label(new Rect(Screen.width/8,Screen.height/14.5f,0,0),"power",Text);
				GUI.Label(new Rect(Screen.width/8,Screen.height/8.8f,0,0),"control",Text);
				
				// Each stat is a polosa fill box, sized from Update, under a ramka frame box of
				// full barLength that shows "level / 3".
				GUI.Box (new Rect (Screen.width/7.5f, Screen.height/50, speedBar,Screen.height/40),string.Empty,polosa);
				GUI.Box (new Rect(Screen.width/7.5f, Screen.height/50, barLength, Screen.height/40),maxSpeed+" / 3",ramka);
				GUI.Box (new Rect(Screen.width/7.5f, Screen.height/16, torqueBar, Screen.height/40),string.Empty,polosa);
				GUI.Box (new Rect(Screen.width/7.5f, Screen.height/16, barLength, Screen.height/40),maxTorque+" / 3",ramka);
				GUI.Box (new Rect(Screen.width/7.5f, Screen.height/9.4f, controlBar, Screen.height/40),string.Empty,polosa);
				GUI.Box (new Rect(Screen.width/7.5f, Screen.height/9.4f, barLength, Screen.height/40),maxControl+" / 3",ramka);
				
				// The two buttons share one rect and one label. The first can set improve only
				// while it is false; the second can clear it only while it is true.
				if(!improve && GUI.Button(new Rect(Screen.width/3.1f,Screen.height/1.1f,Screen.width/6,Screen.height/12), "improve",button) ){
				 improve=true;
				}
				if(improve && GUI.Button(new Rect(Screen.width/3.1f,Screen.height/1.1f,Screen.width/6,Screen.height/12), "improve",button) ){
				 improve=false;
				}
				// The same pattern as improve toggles the goal panel.
				if(!progress && GUI.Button(new Rect(Screen.width/1.95f,Screen.height/1.1f,Screen.width/6,Screen.height/12), "progress",button) ){
				 progress=true;
				}
				if(progress && GUI.Button(new Rect(Screen.width/1.95f,Screen.height/1.1f,Screen.width/6,Screen.height/12), "progress",button) ){
				 progress=false;
				}
				
				if(progress){
					// There are six row backgrounds, one per goal. The rating array needs at least
					// two styles, since row backgrounds use rating[0] and badges use rating[1].
					GUI.Box (new Rect(Screen.width/4, Screen.height/6,Screen.width/2,Screen.height/10),string.Empty,rating[0]);
					GUI.Box (new Rect(Screen.width/4, Screen.height/3.6f,Screen.width/2,Screen.height/10),string.Empty,rating[0]);
					GUI.Box (new Rect(Screen.width/4, Screen.height/2.57f,Screen.width/2,Screen.height/10),string.Empty,rating[0]);
					GUI.Box (new Rect(Screen.width/4, Screen.height/2,Screen.width/2,Screen.height/10),string.Empty,rating[0]);
					GUI.Box (new Rect(Screen.width/4, Screen.height/1.635f,Screen.width/2,Screen.height/10),string.Empty,rating[0]);
					GUI.Box (new Rect(Screen.width/4, Screen.height/1.385f,Screen.width/2,Screen.height/10),string.Empty,rating[0]);
					
					// Round(x·10)/10 keeps one decimal, so 33.333 becomes Round(333.33)/10 = 33.3.
					GUI.Label(new Rect(Screen.width/3.2f,Screen.height/4.78f,0,0),(Mathf.Round(distancePercentage*10)/10)+"%",Text);
					GUI.Label(new Rect(Screen.width/3.2f,Screen.height/3.15f,0,0),(Mathf.Round(overtakingPercentage*10)/10)+"%",Text);
					GUI.Label(new Rect(Screen.width/3.2f,Screen.height/2.33f,0,0),(Mathf.Round(timeGamePercentage*10)/10)+"%",Text);
					GUI.Label(new Rect(Screen.width/3.2f,Screen.height/1.845f,0,0),(Mathf.Round(overTheCounterPercentage*10)/10)+"%",Text);
					GUI.Label(new Rect(Screen.width/3.2f,Screen.height/1.534f,0,0),(Mathf.Round(km100Percentage*10)/10)+"%",Text);
					GUI.Label(new Rect(Screen.width/3.2f,Screen.height/1.31f,0,0),(Mathf.Round(recordPointPercentage*10)/10)+"%",Text);

					GUI.Label(new Rect(Screen.width/2.05f,Screen.height/4.5f,0,0),"Travel 100 km in any game mode.",progresText);
					GUI.Label(new Rect(Screen.width/2.05f,Screen.height/3.05f,0,0),"1000 to make dangerous overtaking.",progresText);
					GUI.Label(new Rect(Screen.width/2.05f,Screen.height/2.265f,0,0),"time in the game 5:00",progresText);
					GUI.Label(new Rect(Screen.width/2.05f,Screen.height/1.81f,0,0),"ride on the counter 10 km",progresText);
					GUI.Label(new Rect(Screen.width/2.05f,Screen.height/1.505f,0,0),"10 minutes driving more than 100 km",progresText);
					GUI.Label(new Rect(Screen.width/2.05f,Screen.height/1.289f,0,0),"scored 50,000 points in any game",progresText);
					// A badge is drawn only for goals whose reward has been paid.
					if(distanceLoad==1){
						GUI.Box (new Rect(Screen.width/1.52f, Screen.height/5.9f,Screen.width/12,Screen.height/11),string.Empty,rating[1]);
					}
					if(overtakingLoad==1){
						GUI.Box (new Rect(Screen.width/1.52f, Screen.height/3.55f,Screen.width/12,Screen.height/11),string.Empty,rating[1]);
					}
					if(timeGameLoad==1){
						GUI.Box (new Rect(Screen.width/1.52f, Screen.height/2.55f,Screen.width/12,Screen.height/11),string.Empty,rating[1]);
					}
					if(overTheCounterLoad==1){
						GUI.Box (new Rect(Screen.width/1.52f, Screen.height/1.98f,Screen.width/12,Screen.height/11),string.Empty,rating[1]);
					}
					if(km100Load==1){
						GUI.Box (new Rect(Screen.width/1.52f, Screen.height/1.622f,Screen.width/12,Screen.height/11),string.Empty,rating[1]);
					}
					if(recordPointLoad==1){
						GUI.Box (new Rect(Screen.width/1.52f, Screen.height/1.375f,Screen.width/12,Screen.height/11),string.Empty,rating[1]);
					}
				}
				if(improve){
					// The price label is hidden at level 3, but the button is still drawn. A
					// purchase goes through only on a click, with the level under 3 and money at
					// least the price.
					if(maxSpeed<3)GUI.Label(new Rect(Screen.width/2.6f,Screen.height/1.3f,0,0),priceSpeed+" $",Text);
					if(GUI.Button(new Rect(Screen.width/3.65f,Screen.height/1.25f,Screen.width/7,Screen.height/13), "speed",buttonUpgrade) && maxSpeed<3 && money>=priceSpeed){
						// The new level and the lower balance are saved at once. For example, 1200
						// money at level 1 buys level 2 for 1000 and leaves 200.
						maxSpeed++;
						PlayerPrefs.SetFloat("maxSpeed_"+garag.indexCar,maxSpeed);
						money-=priceSpeed;
						PlayerPrefs.SetFloat("playerMoney",money);
					}
					// Power follows the same price, limit and save rules as speed, using the
					// maxTorque keys.
					if(maxTorque<3)GUI.Label(new Rect(Screen.width/1.9f,Screen.height/1.3f,0,0),priceTorque+" $",Text);
					if(GUI.Button(new Rect(Screen.width/2.32f,Screen.height/1.25f,Screen.width/7,Screen.height/13), "power",buttonUpgrade) && maxTorque<3 && money>=priceTorque){
						maxTorque++;
						PlayerPrefs.SetFloat("maxTorque_"+garag.indexCar,maxTorque);
						money-=priceTorque;
						PlayerPrefs.SetFloat("playerMoney",money);
					}
					// Control follows the same rules with the maxControl keys. Prices refresh on
					// the next Update, after the level has changed.
					if(maxControl<3)GUI.Label(new Rect(Screen.width/1.44f,Screen.height/1.3f,0,0),priceControl+" $",Text);
					if(GUI.Button(new Rect(Screen.width/1.7f,Screen.height/1.25f,Screen.width/7,Screen.height/13), "control",buttonUpgrade) && maxControl<3 && money>=priceControl){
						maxControl++;
						PlayerPrefs.SetFloat("maxControl_"+garag.indexCar,maxControl);
						money-=priceControl;
						PlayerPrefs.SetFloat("playerMoney",money);
					}
				}
			}
		}
}
