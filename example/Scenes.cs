// Plays the engine's part: builds each scene's objects in code, as the engine's scene files would,
// with the names, tags and wiring that the scripts look up. The art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["MainGame"] = MainGame;
        Engine.scenes["GameOver"] = GameOver;
        Engine.scenes["RocketLaunch"] = RocketLaunch;
        Engine.scenes["MeshTest"] = MeshTest;
    }

    static void MainMenu()
    {
        MakeCamera(new Vector3(0, 0, -20));
        Make("MainMenu").AddComponent<MainMenuStart>();
    }

    static void GameOver()
    {
        Make("GameOver").AddComponent<GameOverScript>();
    }

    static void RocketLaunch()
    {
        Make("Rocket").AddComponent<rocketLiftoff>();
        MakeCamera(new Vector3(0, 1, -20)).gameObject.AddComponent<cameraMoveRocket>();
    }

    static void MeshTest()
    {
        Camera cam = MakeCamera(new Vector3(0, 0, -20));
        GameObject sphere = Make("Sphere");
        Mesh mesh = Sphere(5);
        sphere.AddComponent<MeshFilter>().sharedMesh = mesh;
        sphere.AddComponent<MeshCollider>().sharedMesh = mesh;
        sphere.AddComponent<meshTesting>().cam = cam;
    }

    static void MainGame()
    {
        Camera cam = MakeCamera(new Vector3(0, 0, -20));
        GameObject sun = Make("Sun", new Vector3(0, 0, -100));
        sun.AddComponent<Light>();
        GameObject planet = Make("Planet");
        planet.AddComponent<basicRotate>().speed = 10;
        cam.gameObject.AddComponent<cameraMove>().target = planet;

        GameObject surface = Make("Surface");
        surface.transform.parent = planet.transform;
        surface.AddComponent<MeshCollider>().sharedMesh = Sphere(5);
        tileSelector tiles = surface.AddComponent<tileSelector>();
        tiles.cam = cam;
        tiles.lift = 0.1f;
        tiles.mine = Building("mine");
        tiles.solar = Building("solar");
        tiles.airTank = Building("airTank");
        tiles.battery = Building("battery");
        tiles.city = Building("city");
        tiles.house = Building("house");

        GlobalEnergyState state = Make("GameState").AddComponent<GlobalEnergyState>();
        state.light = sun;
        state.comet = Prefab("comet");
        state.comet.AddComponent<CometMovement>();
        state.comet.AddComponent<SphereCollider>();
        state.comet.AddComponent<Rigidbody>();
        state.pirates = Prefab("pirates");
        state.pirates.AddComponent<PirateMovement>();

        Make("RocketEffects").AddComponent<ParticleSystem>().Play();
        Make("SolarFlare", "solarFlareTag").AddComponent<Light>().intensity = 0;
        foreach (string tag in new[] { "dayText", "EnergyTextTag", "ratioEnergy", "oxygenTextTag", "ratioOxygen",
                     "metalTextTag", "peopleTextTag", "buildingCounterTag", "genericWarningText" })
            Make(tag, tag).AddComponent<Text>();
        foreach (string tag in new[] { "energyBarFG", "oxygenBarFG", "rocketProgressFG" })
            Make(tag, tag).AddComponent<Image>();
        foreach (string tag in new[] { "cometWarning", "solarFlareWarning", "genericPanel" })
            Make(tag, tag).AddComponent<RectTransform>().localScale = new Vector3(0, 1, 1);

        MakeButton<MineButton>("MineButton", "MineButton", script => script.createMineButton);
        MakeButton<LivingPodButton>("LivingPodButton", "houseButton", script => script.createLivingPodButton);
        MakeButton<SolarPanelButton>("SolarPanelButton", "SolarButton", script => script.createSolarButton);
        MakeButton<OxygenButton>("OxygenButton", "AirButton", script => script.CreateOxyGen);
        MakeButton<BatteryButton>("BatteryButton", "BatteryButton", script => script.createBatteryButton);
        MakeButton<RocketProgressScript>("RocketButton", "Untagged", script => script.RocketProgressButton);
    }

    static GameObject Make(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    static GameObject Make(string name, Vector3 position)
    {
        GameObject go = Make(name);
        go.transform.position = position;
        return go;
    }

    static Camera MakeCamera(Vector3 position) => Make("Main Camera", position).AddComponent<Camera>();

    static void MakeButton<T>(string name, string tag, Func<T, UnityAction> onClick) where T : Component
    {
        GameObject go = Make(name, tag);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddListener(onClick(go.AddComponent<T>()));
    }

    /// <summary>Kept out of the scene: never updated or found, only copied in by Instantiate.</summary>
    static GameObject Prefab(string name)
    {
        GameObject go = Make(name);
        Engine.objects.Remove(go);
        return go;
    }

    /// <summary>A building's prefab: its off lights and a small collider.</summary>
    static GameObject Building(string name)
    {
        GameObject go = Prefab(name);
        go.AddComponent<ParticleSystem>();
        go.AddComponent<SphereCollider>().radius = 0.3f;
        return go;
    }

    /// <summary>Triangle n is vertices 3n, 3n+1 and 3n+2, each with its outward normal.</summary>
    static Mesh Sphere(float radius)
    {
        const int stacks = 16, slices = 24;
        Vector3 Point(int stack, int slice)
        {
            double down = Math.PI * stack / stacks, around = 2 * Math.PI * slice / slices;
            return new Vector3((float)(Math.Sin(down) * Math.Cos(around)), (float)Math.Cos(down),
                (float)(Math.Sin(down) * Math.Sin(around)));
        }
        var normals = new List<Vector3>();
        for (int stack = 0; stack < stacks; stack++)
            for (int slice = 0; slice < slices; slice++)
                normals.AddRange(new[] { Point(stack, slice), Point(stack + 1, slice), Point(stack + 1, slice + 1),
                    Point(stack, slice), Point(stack + 1, slice + 1), Point(stack, slice + 1) });
        return new Mesh
        {
            vertices = normals.Select(normal => normal * radius).ToArray(),
            normals = normals.ToArray(),
            triangles = Enumerable.Range(0, normals.Count).ToArray()
        };
    }
}
