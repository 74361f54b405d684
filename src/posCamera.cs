/*
 * Drives the race camera, and when Move.stop is set it settles the finished run. While racing, the
 * camera follows the chosen car's x position plus distance, and a pause button freezes time and
 * audio. After a stop, the camera slides left for 1.5 seconds while the run's reward and stat
 * totals are added to PlayerPrefs once. The summary panel then appears with restart and garage
 * buttons. Both the pause menu and the summary reset the static flags before loading a scene, so
 * the next run starts unpaused at normal time scale.
 */
using UnityEngine;

public class posCamera : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads and is read by every traffic car; each exit path below
    /// clears it and restores timeScale itself.
    /// </summary>
    public static bool Paused = false;
    public Transform[] target;
    public GameObject[] car;
    public string trackName = string.Empty;
    int indexCar;
    float timer = 1.5f;
    public float damping;
    public float distance;
    public GUIStyle Text,PointText, InfoText, ButtonStyle, BoxStop, PausedStyle,LabelBox,glas;
    bool calculation;
    float playerMoney, moneyLVL, recordWithout, recordOver;
    int modeGame;
    float distanceSave, overtakingSave, timeGameSave, overTheCounterSave, km100Save, recordPointSave;

    void Start()
    {
        // Integer division scales the label font to screen width, for example 1400 pixels gives
        // size 20.
        LabelBox.fontSize =  Screen.width / 70;
        playerMoney = PlayerPrefs.GetFloat("playerMoney");
        indexCar = PlayerPrefs.GetInt("indexCar");
        recordWithout = PlayerPrefs.GetFloat("recordWithout");
        recordOver = PlayerPrefs.GetFloat("recordOver");
        modeGame = PlayerPrefs.GetInt("modeGame");
        distanceSave = PlayerPrefs.GetFloat("distance");
        overtakingSave = PlayerPrefs.GetFloat("overtaking");
        timeGameSave = PlayerPrefs.GetFloat("timeGame");
        overTheCounterSave = PlayerPrefs.GetFloat("overTheCounter");
        km100Save = PlayerPrefs.GetFloat("km100");
        recordPointSave = PlayerPrefs.GetFloat("recordPoint");
      
        // indexCar picks both the model enabled here and the target the camera follows, so car and
        // target must share the same order.
        car[indexCar].SetActive(true);
    }

    void Update()
    {
        
        if (!Move.stop)
        {

            Vector3 heading = new Vector3(target[indexCar].position.x + distance, transform.position.y, transform.position.z);
            // Lerp clamps its factor to 1, so a factor of 1000 makes the camera snap to the
            // heading each frame rather than ease toward it.
            transform.position = Vector3.Lerp(transform.position, heading, 1000);

            if (Paused)
            {
                // Setting timeScale to 0 stops physics and deltaTime-based motion. The pause menu
                // in OnGUI still runs because GUI events are not scaled.
                Time.timeScale = 0;
                AudioListener.pause = true;

            }
        }
        if (Move.stop)
        {
            timer -= Time.deltaTime;
            if (timer > 0)
            {
                // For 1.5 seconds after the stop, the camera drifts 30 units per second to the
                // left, giving about 45 units in all before the summary is drawn.
                Vector3 heading = new Vector3(transform.position.x - 30*Time.deltaTime, transform.position.y, transform.position.z);
                transform.position = Vector3.Lerp(transform.position, heading, 1000);
            }

            // The calculation flag makes the reward and stat saving run on only the first stop
            // frame, even though this branch repeats every frame.
            if (!calculation)
            {
                // Worked example: 3 overtakes, distance 2.5, above100km 10 and oncomingLane 5 give
                // 27 + 300 + 40 + 35 = 402 added to the money balance.
                moneyLVL = Move.overtaking * 9 + Move.distance * 120 + Move.above100km * 4 + Move.oncomingLane * 7;
                playerMoney += moneyLVL;
                PlayerPrefs.SetFloat("playerMoney", playerMoney);

                // Each game mode keeps its own best score: mode 1 goes to recordWithout and mode 2
                // to recordOver. recordPoint below is the best score across both modes.
                if (Move.point > recordWithout && modeGame == 1)
                {
                    recordWithout = Move.point;
                    PlayerPrefs.SetFloat("recordWithout", recordWithout);
                }
                if (Move.point > recordOver && modeGame == 2)
                {
                    recordOver = Move.point;
                    PlayerPrefs.SetFloat("recordOver", recordOver);
                }

                distanceSave += Move.distance;
                PlayerPrefs.SetFloat("distance", distanceSave);
                overtakingSave += Move.overtaking;
                PlayerPrefs.SetFloat("overtaking", overtakingSave);
                timeGameSave += Move.raceTime;
                PlayerPrefs.SetFloat("timeGame", timeGameSave);
                overTheCounterSave += Move.oncomingLane;
                PlayerPrefs.SetFloat("overTheCounter", overTheCounterSave);
                km100Save += Move.above100km;
                PlayerPrefs.SetFloat("km100", km100Save);
                if (recordPointSave < Move.point)
                {
                    recordPointSave = Move.point;
                    PlayerPrefs.SetFloat("recordPoint", recordPointSave);
                }
               
                calculation = true;

            }
        }
       

    }

    void OnGUI()
    {
        if (!Move.stop)
        {
            // The pause button exists only while the run is active, so a finished run cannot be
            // paused.
            if (GUI.Button(new Rect(Screen.width / 1.07f, Screen.height / 50, Screen.width / 20, Screen.height / 15), string.Empty, PausedStyle))
            {
                Paused = true;

            }
        }

        GUI.Box(new Rect(0, Screen.height / 20, Screen.width / 8, Screen.height / 20), "point", LabelBox);
        GUI.Box(new Rect(Screen.width/1.14f, Screen.height / 7, Screen.width / 8, Screen.height / 20), "speed", LabelBox);
        GUI.Box(new Rect(Screen.width/1.14f, Screen.height / 3.65f, Screen.width / 8, Screen.height / 20), "distance" , LabelBox);

        if (Paused)
        {
            if (GUI.Button(new Rect(Screen.width / 2.33f, Screen.height / 3.2f, Screen.width / 7, Screen.height / 15), "continue", ButtonStyle))
            {
                Paused = false;
                Time.timeScale = 1;
                AudioListener.pause = false;
            }
            if (GUI.Button(new Rect(Screen.width / 2.33f, Screen.height / 2.5f, Screen.width / 7, Screen.height / 15), "garage", ButtonStyle))
            {
                Time.timeScale = 1;
                Paused = false;
                AudioListener.pause = false;
                controlGeneration.genPoint = 0;
                Application.LoadLevel("garaj");
            }
            if (GUI.Button(new Rect(Screen.width / 2.33f, Screen.height / 2.05f, Screen.width / 7, Screen.height / 15), "Restart", ButtonStyle))
            {
                // Restart from the pause menu reloads the same track named by trackName and zeroes
                // the score and generation counter.
                Application.LoadLevel(trackName);
                AudioListener.pause = false;
                controlGeneration.genPoint = 0;
                Move.point = 0;
                Time.timeScale = 1;
                Paused = false;
            }
        }
        if (Move.stop)
        {
            // The summary waits until the camera slide timer has run out.
            if (timer <= 0)
            {
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, glas);
                GUI.Box(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 2, Screen.height / 2), string.Empty, BoxStop);
                GUI.Label(new Rect(Screen.width / 2, Screen.height / 3.5f, 0, 0), "Point:", Text);

                GUI.Label(new Rect(Screen.width / 1.1f, Screen.height / 30, 0, 0), "" + Mathf.Round(playerMoney) + "$", Text);
                GUI.Label(new Rect(Screen.width / 2f, Screen.height / 2.2f, 0, 0), "Overtaking:      " + Move.overtaking, InfoText);
                GUI.Label(new Rect(Screen.width / 2f, Screen.height / 1.98f, 0, 0), "distance:      " + Mathf.Round(Move.distance * 10) / 10, InfoText);
                GUI.Label(new Rect(Screen.width / 2f, Screen.height / 1.79f, 0, 0), "100 km/h:      " + Mathf.Round(Move.above100km * 10) / 10, InfoText);
                GUI.Label(new Rect(Screen.width / 2f, Screen.height / 1.64f, 0, 0), "oncoming lane:      " + Mathf.Round(Move.oncomingLane * 10) / 10, InfoText);

                // Each item's reward is rounded on its own while Total rounds the unrounded sum,
                // so the shown parts can differ from Total by a unit or two.
                GUI.Label(new Rect(Screen.width / 1.6f, Screen.height / 2.2f, 0, 0), Mathf.Round(Move.overtaking * 9) + "$", InfoText);
                GUI.Label(new Rect(Screen.width / 1.6f, Screen.height / 1.98f, 0, 0), Mathf.Round(Move.distance * 120) + "$", InfoText);
                GUI.Label(new Rect(Screen.width / 1.6f, Screen.height / 1.79f, 0, 0), Mathf.Round(Move.above100km * 4) + "$", InfoText);
                GUI.Label(new Rect(Screen.width / 1.6f, Screen.height / 1.64f, 0, 0), Mathf.Round(Move.oncomingLane * 7) + "$", InfoText);

                GUI.Label(new Rect(Screen.width / 2f, Screen.height /1.48f, 0, 0), "Total: " + Mathf.Round(moneyLVL) + "$", Text);


                GUI.Label(new Rect(Screen.width / 2, Screen.height / 2.8f, 0, 0), "" + Mathf.Round(Move.point), PointText);


                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 1.5f, Screen.width / 10, Screen.height / 15), "Restart", ButtonStyle))
                {
                    Paused = false;
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    calculation = false;
                    // Move.stop is cleared here because it is static and would otherwise end the
                    // next run at once.
                    Move.stop = false;
                    Move.point = 0;
                    controlGeneration.genPoint = 0;
                    Application.LoadLevel(trackName);
                }
                if (GUI.Button(new Rect(Screen.width / 3.63f, Screen.height / 1.5f, Screen.width / 10, Screen.height / 15), "Garage", ButtonStyle))
                {
                    Time.timeScale = 1;
                    Paused = false;
                    AudioListener.pause = false;
                    calculation = false;
                    Move.stop = false;
                    controlGeneration.genPoint = 0;
                    Application.LoadLevel("garaj");
                }
            }
        }

    }
}
