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

    public static int Count(string prefab) =>
        Object.FindObjectsOfType<Collider>().Count(c => c.gameObject.name == prefab + "(Clone)");

    public static T Get<T>() where T : Object => Object.FindObjectOfType<T>();
}
