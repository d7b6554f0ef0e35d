using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down the game length chosen in the settings, in scaled time so that a pause stops it, and
/// at zero ends the game with the score on the end panel.
/// </summary>
public class GameTimer : MonoBehaviour
{
    public GameObject timetext;
    public GameObject endpanel;
    private float timeleft;

    void Start()
    {
        // FiveMin sets fiveMinutes and notTenMinutes, FifteenMin notTenMinutes alone, and tenMin,
        // the default, neither.
        if (MainMenu.fiveMinutes && MainMenu.notTenMinutes)
        {
            timeleft = 300f;
        }
        else if (MainMenu.notTenMinutes)
        {
            timeleft = 900f;
        }
        else
        {
            timeleft = 600f;
        }
        endpanel.SetActive(false);
    }

    void Update()
    {
        if (timeleft <= 0f)
        {
            return;
        }
        timeleft -= Time.deltaTime;
        if (timeleft <= 0f)
        {
            timeleft = 0f;
            // Time stays stopped; the pause menu still leads back to the menu.
            Time.timeScale = 0f;
            endpanel.SetActive(true);
            endpanel.GetComponent<Text>().text = "Game over. Score: " + score.scorecount;
            if (Photon_Lobby.Multi)
            {
                endpanel.GetComponent<Text>().text += ", position in game: " + playerMovement.positionInGame;
            }
        }
        int secondsleft = Mathf.CeilToInt(timeleft);
        timetext.GetComponent<Text>().text = "Time left: " + secondsleft / 60 + ":" + (secondsleft % 60).ToString("00");
    }
}
