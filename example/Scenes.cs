// The host's part of the Unity editor: builds each scene that the scripts load by name and fills the
// inspector fields that a scene file would hold. Art is left blank.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        PlayerLoop.Register("predMenu", () =>
        {
            var menu = new GameObject("menu");
            menu.AddComponent<predMenu>();
            menu.AddComponent<loadOpt>();
        });
        PlayerLoop.Register("gameMode", () =>
        {
            var picker = new GameObject("game mode");
            picker.AddComponent<gameMode>().road = Styles("road1", "road2", "road3");
            picker.AddComponent<loadOpt>();
        });
        PlayerLoop.Register("advertising", () => new GameObject("reward").AddComponent<backLevel>());
        PlayerLoop.Register("garaj", () =>
        {
            var garage = new GameObject("garage");
            var shop = garage.AddComponent<garag>();
            shop.car = Enumerable.Range(0, 8).Select(i => new GameObject("car model " + i)).ToArray();
            shop.priceCar = new[] { 2000, 5000, 10000, 20000, 35000, 50000, 80000 };
            shop.social = Styles("facebook", "twitter", "vk", "advertising");
            garage.AddComponent<upgrate>().rating = Styles("row", "badge");
            garage.AddComponent<loadOpt>();
        });
        foreach (string track in new[] { "track_2", "track_3", "track_4" })
            PlayerLoop.Register(track, () => Track(track));
    }

    static GUIStyle[] Styles(params string[] names) => names.Select(n => new GUIStyle { name = n }).ToArray();

    static void Collider(GameObject owner, float x, float y, float z) => owner.AddComponent<BoxCollider>().size = new Vector3(x, y, z);

    /// <summary>
    /// The road runs along negative x, lanes at z -8.5, -3, 3 and 8.5. The camera follows the chosen
    /// car from behind and clears the traffic that passes it; spawn points chain up the road.
    /// </summary>
    static void Track(string name)
    {
        var traffic = new GameObject[8];
        for (int i = 0; i < traffic.Length; i++)
        {
            traffic[i] = PlayerLoop.Prefab("traffic " + i);
            traffic[i].tag = "accident";
            traffic[i].AddComponent<moveCar>();
            Collider(traffic[i], 4.5f, 2, 2);
        }
        var point = PlayerLoop.Prefab("spawn point");
        var spawn = point.AddComponent<generCar>();
        spawn.position = 100;
        spawn.amount = 50;
        spawn.car = traffic;
        spawn.pointSpawn = point;
        Collider(point, 1, 10, 20);

        var camera = new GameObject("camera") { tag = "destCar" };
        camera.transform.position = new Vector3(10, 3, 0);
        var follow = camera.AddComponent<posCamera>();
        follow.trackName = name;
        follow.distance = 10;
        follow.damping = 5;
        follow.car = new GameObject[8];
        follow.target = new Transform[8];
        Collider(camera, 1, 10, 20);
        for (int i = 0; i < 8; i++)
        {
            var car = new GameObject("player car " + i) { tag = "Player" };
            car.SetActive(false);
            car.transform.position = new Vector3(0, 0, 3);
            var move = car.AddComponent<Move>();
            move.maxSpeed = 150 + 15 * i;
            move.acceleration = 20 + 4 * i;
            move.steering = 8 + i;
            Collider(car, 4.5f, 2, 2);
            follow.car[i] = car;
            follow.target[i] = car.transform;
        }
        // generCar lays its cars with its own rotation: turned so that forward is negative x.
        Object.Instantiate(point, new Vector3(-50, 0, 0), Quaternion.Euler(0, -90, 0));
        new GameObject("generation").AddComponent<controlGeneration>();
    }
}
