/*
 * Spawns traffic cars around the player. On start, each instance adds one pointSpawn copy offset
 * along x while the shared static counter controlGeneration.genPoint is below amount, which caps
 * the total across all instances. When an object tagged Player enters the trigger, the next Update
 * picks one of eight lane patterns and instantiates two or three random car prefabs distance units
 * back along x, then clears its flags.
 */
using UnityEngine;

public class generCar : MonoBehaviour {
	public int position;
	public int amount;
	/// <summary>
	/// Offset toward negative x from this object for every generated car.
	/// </summary>
	float distance = 160;
	bool insCar;
	bool rndPos;
	bool rndCar;
	int ranPos;
	int randCar;
	/// <summary>
	/// Upper bound for the random prefab index, so car must hold at least 8 prefabs.
	/// </summary>
	int allCars = 8;
	Vector3 pos;
	public GameObject[] car;
	public GameObject pointSpawn;
	// Use this for initialization
	void Start () {

		// genPoint is static and keeps counting across instances. Example: with amount 5 and
		// genPoint at 4, one more point is placed and genPoint becomes 5; later instances then add
		// none.
		if(controlGeneration.genPoint < amount){
			// This local pos hides the field of the same name; the point is moved position units
			// toward negative x.
			Vector3 pos = new Vector3(transform.position.x - position, transform.position.y,transform.position.z);
			Instantiate(pointSpawn,pos,transform.rotation);
			controlGeneration.genPoint ++;
		}

	}
	
	// Update is called once per frame
	void Update () {



		
		if(insCar){
			if(rndPos == false){
				// The int overload excludes the upper bound, giving 1 to 8, one value per pattern
				// below.
				ranPos = Random.Range(1,9);
				rndPos = true;
			}
			
			// Lanes sit at z offsets -8.5, -3, +3 and +8.5; patterns 3 and 4 fill three lanes, the
			// others two.
			if(ranPos == 1){
				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
			
			
			if(ranPos == 2){
				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
			
			
			// With this object at x 500 and z 0, pattern 3 places cars at x 340 in lanes -8.5, -3
			// and +3.
			if(ranPos == 3){
				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 3f);
				Instantiate(car[randCar],pos,transform.rotation);
			}
			
			
			if(ranPos == 4){				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
			
			if(ranPos == 5){				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
			
			if(ranPos == 6){
				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
			
			if(ranPos == 7){
				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 3f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
			
			if(ranPos == 8){
				
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z - 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
				randCar = Random.Range(0,allCars);
				pos = new Vector3(transform.position.x - distance, transform.position.y,transform.position.z + 8.5f);
				Instantiate(car[randCar],pos,transform.rotation);
				
			}
		}
		// Cleared every frame, so one trigger entry gives one batch, and clearing rndPos makes the
		// next entry draw a fresh pattern.
		insCar = false;
		rndPos = false;
		

	}
	/// <summary>
	/// Only colliders tagged Player arm spawning; this needs a trigger collider on this object.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.tag == "Player"){
			insCar = true;
		}
	}

}
