using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's car. It speeds up to its top speed, drives along negative x and steers across the
/// lanes by tilt or by two on-screen arrows. The race figures are static so posCamera can pay them
/// out; Start sets them back to 0 for each new race.
/// </summary>
public class Move : MonoBehaviour
{
    public static bool stop;
    public static float point, distance, above100km, oncomingLane, raceTime;
    public static int overtaking;
    /// <summary>
    /// Base stats of this car: top speed in km/h, acceleration in km/h a second and steering in
    /// metres a second across the road. Each upgrade level bought in upgrate adds one step.
    /// </summary>
    public float maxSpeed, acceleration, steering;
    public GUIStyle Text, left, right;
    float speed, arrow;
    int control, modeGame;
    HashSet<GameObject> passed = new HashSet<GameObject>();

    void Start()
    {
        stop = false;
        point = distance = above100km = oncomingLane = raceTime = 0;
        overtaking = 0;
        int indexCar = PlayerPrefs.GetInt("indexCar");
        maxSpeed += PlayerPrefs.GetFloat("maxSpeed_" + indexCar) * 10;
        acceleration += PlayerPrefs.GetFloat("maxTorque_" + indexCar) * 5;
        steering += PlayerPrefs.GetFloat("maxControl_" + indexCar) * 1;
        // control 0 steers by tilt, 1 by the arrows; sound 0 is ON.
        control = PlayerPrefs.GetInt("control");
        modeGame = PlayerPrefs.GetInt("modeGame");
        AudioListener.volume = PlayerPrefs.GetInt("sound") == 0 ? 1 : 0;
    }

    void Update()
    {
        if (stop)
        {
            return;
        }
        speed = Mathf.Min(speed + acceleration * Time.deltaTime, maxSpeed);
        float metres = speed / 3.6f * Time.deltaTime;
        float turn = control == 0 ? Input.acceleration.x : arrow;
        // Screen right is +z; the outer lanes are at -8.5 and 8.5.
        float z = Mathf.Clamp(transform.position.z + turn * steering * Time.deltaTime, -8.5f, 8.5f);
        transform.position = new Vector3(transform.position.x - metres, transform.position.y, z);

        raceTime += Time.deltaTime;
        distance += metres / 1000;
        point += speed * Time.deltaTime;
        if (speed > 100)
        {
            above100km += Time.deltaTime;
        }
        // In mode 2 moveCar turns the traffic at z < 0 round, so that side is the oncoming lane.
        if (modeGame == 2 && z < 0)
        {
            oncomingLane += Time.deltaTime;
        }
        // A traffic car that falls behind within one lane's width is an overtaking, once a car.
        foreach (GameObject car in GameObject.FindGameObjectsWithTag("accident"))
        {
            if (car.transform.position.x > transform.position.x && Mathf.Abs(car.transform.position.z - z) < 5.5f && passed.Add(car))
            {
                overtaking++;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "accident")
        {
            speed = 0;
            stop = true;
        }
    }

    void OnGUI()
    {
        // The values sit under posCamera's "point", "speed" and "distance" boxes.
        GUI.Label(new Rect(0, Screen.height / 10, Screen.width / 8, Screen.height / 20), "" + Mathf.Round(point), Text);
        GUI.Label(new Rect(Screen.width / 1.14f, Screen.height / 7 + Screen.height / 20, Screen.width / 8, Screen.height / 20), Mathf.Round(speed) + " km/h", Text);
        GUI.Label(new Rect(Screen.width / 1.14f, Screen.height / 3.65f + Screen.height / 20, Screen.width / 8, Screen.height / 20), Mathf.Round(distance * 10) / 10 + " km", Text);

        if (control == 1)
        {
            arrow = 0;
            if (GUI.RepeatButton(new Rect(Screen.width / 50, Screen.height / 1.4f, Screen.width / 8, Screen.height / 4), string.Empty, left))
            {
                arrow = -1;
            }
            if (GUI.RepeatButton(new Rect(Screen.width / 1.17f, Screen.height / 1.4f, Screen.width / 8, Screen.height / 4), string.Empty, right))
            {
                arrow = 1;
            }
        }
    }
}
