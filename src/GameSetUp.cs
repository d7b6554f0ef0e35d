/*
 * Holds scene spawn points and publishes the first enabled instance through GS.
 */
using Photon.Pun;
using UnityEngine;

public class GameSetUp : MonoBehaviour
{
    public static GameSetUp GS;
    public Transform[] spawnPoints;

    void OnEnable()
    {
        if (GS == null)
        {
            GS = this;
        }
    }
    
}
