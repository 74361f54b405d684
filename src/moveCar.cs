/*
 * Moves a traffic car forward on every unpaused frame at a random speed between 1 and 2.5. It
 * brakes toward the speed of a slower car reported by an "accident" trigger and halts on touching
 * the player. It is removed on a "destCar" trigger or 60 seconds after its first unpaused frame.
 */
using UnityEngine;

public class moveCar : MonoBehaviour {

    /// <summary>
    /// speedAhead starts at 10, above the top random speed of 2.5, so braking only begins once an
    /// "accident" trigger lowers it.
    /// </summary>
    float speed, speedAhead = 10;
    bool accident;
    int modeGame;
    
    void Start ()
    {
        speed = Random.Range(1f, 2.5f);
        modeGame = PlayerPrefs.GetInt("modeGame");
        if (modeGame == 2)
        {
            if (transform.position.z < 0)
            {
                // In modeGame 2, cars placed at negative z get their yaw turned by 180 degrees, so
                // the same forward Translate drives them the opposite way.
                transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y - 180, transform.rotation.eulerAngles.z);
            }
        }
    }

    void Update ()
    {
        if (!posCamera.Paused)
        {
            transform.Translate(Vector3.forward * speed / 3);
            
            if (speedAhead <= speed)
            {
                speed -= 2 * Time.deltaTime;
            }
            
            Destroy(gameObject, 60);
        }
    }
    void OnTriggerEnter(Collider col)
    {

        if (col.tag == "accident")
        {
            // Copies the other car's current speed. Update then subtracts 2 per second until this
            // car is slower, so from 2.2 against 1.5 braking lasts about 0.35 s.
            speedAhead = col.gameObject.GetComponent<moveCar>().speed;
        }

        if (col.tag == "destCar")
        {
            Destroy(gameObject);
        }

        if (col.tag == "Player")
        {
            speed = 0;
        }
    }
}
