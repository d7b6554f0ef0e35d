using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The example's scenes, loaded afresh for a test, on a server with no rooms.</summary>
static class World
{
    public static void Load(int scene)
    {
        PhotonNetwork.Disconnect();
        PhotonNetwork.Rooms.Clear();
        EngineHost.Clear();
        Time.timeScale = 1f;
        Scenes.Load(scene);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame(Scenes.FrameLength);
    }

    public static GameObject Find(string name) =>
        Object.FindObjectsOfType<Component>(true).Select(c => c.gameObject).First(go => go.name == name);

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static bool Shown(string name) => Find(name).activeSelf;

    public static GameObject[] Spawned(string prefab) =>
        Object.FindObjectsOfType<Collider>().Select(c => c.gameObject).Where(go => go.name == prefab + "(Clone)").ToArray();

    public static GameObject Ship => GameObject.FindWithTag("Player");

    public static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

    public static T Get<T>() where T : Object => Object.FindObjectOfType<T>();
}
