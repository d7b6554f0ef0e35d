/*
 * Keeps one settings object alive across scene loads and holds static multiplayer values,
 * including a four-player cap.
 */
using UnityEngine;

public class MultiplayerSettings : MonoBehaviour
{
    //gets and sets the Multiplayer settings
    public static MultiplayerSettings mlSettings;
    public static bool delayedStart;
    public static int maxPlayers = 4;
    public static int menuScene;
    public static int MLScene = 4;
    
    private void Awake()
    {
        if (MultiplayerSettings.mlSettings == null)
        {
            MultiplayerSettings.mlSettings = this;
        }
        else
        {
            // A later duplicate destroys its own GameObject, so the first instance stays in
            // mlSettings.
            if (MultiplayerSettings.mlSettings != this)
                Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
