// The start plays Unity's part: this builds the scenes of the build list, by build index, when
// SceneManager loads them, with the components and inspector values that the scripts need.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    public const int Menu = 0, Alone = 1, Settings = 2, Settings2 = 3, Multiplayer = 4;
    public const float FrameLength = 0.02f;

    static Scenes()
    {
        Pickup("Alien", typeof(AlienParameters), typeof(AudioSource));
        Pickup("Asteroid", typeof(AsteroidMovement), typeof(Rigidbody));
        Pickup("AlienLoss", typeof(alienlossparam));
        Pickup("AlienPower", typeof(alienspowerparam));
        Pickup("LimitPower", typeof(limitpowerparam));
        Pickup("SpeedPower", typeof(speedpowerparam));
        Ship(EngineHost.MakePrefab("PlayerShip"), null);
        SceneManager.sceneLoaded += Build;
    }

    /// <summary>Loads the scene (at the end of a frame) and runs its first frame.</summary>
    public static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        EngineHost.Frame(FrameLength);
        EngineHost.Frame(FrameLength);
    }

    public static void Wait(float seconds, Func<bool> stop = null)
    {
        for (int i = (int)Math.Round(seconds / FrameLength); i > 0 && stop?.Invoke() != true; i--)
            EngineHost.Frame(FrameLength);
    }

    /// <summary>A button: the public method of the live component of that type.</summary>
    public static void Click(string type, string method)
    {
        MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().First(c => c.GetType().Name == type);
        target.GetType().GetMethod(method).Invoke(target, null);
    }

    /// <summary>Typing into the input whose Text object has that name.</summary>
    public static void Type(string textObject, string text) =>
        Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == textObject).text = text;

    /// <summary>The ship enters or leaves the first live object whose name starts so.</summary>
    public static void Touch(string name, bool enter = true)
    {
        Collider ship = GameObject.FindWithTag("Player").GetComponent<Collider>();
        Object.FindObjectsOfType<Collider>().First(c => c.gameObject.name.StartsWith(name)).gameObject
            .SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", ship);
    }

    static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.buildIndex)
        {
            case Menu:
                Add<MainMenu>("MainMenu");
                Add<Photon_Lobby>("Lobby");
                Add<MultiplayerSettings>("MultiplayerSettings");
                Add<PhotonRoom>("PhotonRoom");
                break;
            case Settings:
            case Settings2:
                Add<MainMenu>("MainMenu");
                break;
            case Alone:
                Game();
                Ship(new GameObject("Ship"), Camera());
                break;
            case Multiplayer:
                Game();
                var setUp = Add<GameSetUp>("GameSetUp");
                setUp.spawnPoints = new Transform[MultiplayerSettings.maxPlayers];
                for (int i = 0; i < setUp.spawnPoints.Length; i++)
                {
                    setUp.spawnPoints[i] = new GameObject("SpawnPoint" + (i + 1)).transform;
                    setUp.spawnPoints[i].position = new Vector3(1000f * (i + 1), 0f, 0f);
                }
                // The ship that PhotonRoom makes from the prefab follows this scene's camera.
                GameObject prefab = Resources.Load<GameObject>("PlayerShip"), cam = Camera();
                prefab.GetComponent<CameraWork>().cameraTransform = cam.transform;
                prefab.GetComponent<playerMovement>().mycam = cam;
                break;
        }
    }

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static GameObject Label(string name, string text, bool active = true)
    {
        var label = new GameObject(name);
        label.AddComponent<Text>().text = text;
        label.SetActive(active);
        return label;
    }

    static GameObject[] Prefab(string name) => new[] { Resources.Load<GameObject>(name) };

    static void Pickup(string name, params Type[] components)
    {
        GameObject prefab = EngineHost.MakePrefab(name);
        prefab.AddComponent<Collider>();
        foreach (Type component in components) prefab.AddComponent(component);
    }

    static GameObject Camera()
    {
        var cam = new GameObject("Main Camera");
        cam.SetActive(false);
        return cam;
    }

    /// <summary>The player's ship: playerMovement turns its camera on where the ship is the player's own.</summary>
    static GameObject Ship(GameObject ship, GameObject cam)
    {
        ship.tag = "Player";
        ship.AddComponent<CharacterController>();
        ship.AddComponent<Photon.Pun.PhotonView>();
        ship.AddComponent<CameraWork>().cameraTransform = cam?.transform;
        ship.AddComponent<playerMovement>().mycam = cam;
        return ship;
    }

    /// <summary>What both game scenes hold but the ship.</summary>
    static void Game()
    {
        for (int i = 1; i <= 18; i++) Planet(i);
        Base();
        Add<AlienSpawner>("AlienSpawner").alienModel = Prefab("Alien");
        Add<AsteroidsSpawn>("AsteroidsSpawn").models = Prefab("Asteroid");
        Add<alienloss>("alienloss").aliensloss = Prefab("AlienLoss");
        Add<alienspower>("alienspower").addaliens = Prefab("AlienPower");
        Add<limitpowerup>("limitpowerup").addlimit = Prefab("LimitPower");
        Add<speedpower>("speedpower").addspeed = Prefab("SpeedPower");

        // scoreadd before collect, so both check the cargo as it was before the pickup.
        var collectable = new GameObject("Collectable");
        collectable.AddComponent<Collider>();
        collectable.AddComponent<scoreadd>();
        collectable.AddComponent<collect>();

        var bar = new GameObject("Bar");
        bar.AddComponent<BarScript>().bar = bar.AddComponent<Image>();
        Add<PauseMenu>("PauseMenu").pauseMenuUI = Label("PausePanel", "Paused", false);
        Add<orbit>("Orbit");
        Add<orbit2>("Orbit2");
        var timer = Add<GameTimer>("GameTimer");
        timer.timetext = Label("timetext", "");
        timer.endpanel = Label("endpanel", "");
    }

    /// <summary>Planet i: conquer1 to conquer18 by type name, with its texts and the tagged input and button.</summary>
    static void Planet(int i)
    {
        var planet = new GameObject("Planet" + i) { tag = "Planet" };
        planet.AddComponent<Collider>();
        Component conquer = planet.AddComponent(typeof(conquer1).Assembly.GetType("conquer" + i));
        foreach (string field in new[] { "input", "textdisplay", "planettext", "requirementlvl" })
            conquer.GetType().GetField(field + i).SetValue(conquer, Label(field + i, "", field != "textdisplay"));
        new GameObject("InputField" + i) { tag = "conquerinput" + i };
        new GameObject("Button" + i) { tag = "conquerbutton" + i };
    }

    static void Base()
    {
        var home = new GameObject("Base");
        home.AddComponent<Collider>();
        var deploy = home.AddComponent<aliendeploy>();
        deploy.input = Label("deployinput", "");
        deploy.textdisplay = Label("deploydisplay", "", false);
        deploy.shipbasetext = Label("shipbasetext", "");
        deploy.aliensinbase = Label("aliensinbase", "ALIENSIBASE: " + aliendeploy.AliensInBase);
        new GameObject("DeployInputField") { tag = "deployinput" };
        new GameObject("DeployButton") { tag = "deploybutton" };
    }
}
