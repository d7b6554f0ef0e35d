using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using Photon.Chat;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using Photon;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can check for pause without holding a reference to this menu.
    /// </summary>
    public static bool GameIsPaused = false;

    public GameObject pauseMenuUI;

    // Update is called once per frame
    void Update()
    {
        // Escape toggles between paused and running, so the same key both opens and closes the
        // menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    void Pause()
    {
        pauseMenuUI.SetActive(true);
        // A time scale of 0 freezes anything driven by scaled time until Resume sets it back to 1.
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    public void LoadMenu()
    {
        // Time scale and the pause flag must be reset before leaving, otherwise the menu scene
        // would load still frozen and the next game's first Escape would resume instead of pause.
        if (!Photon_Lobby.Multi)
        {
            
            Time.timeScale = 1f;
            GameIsPaused = false;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        }
        else
        {
            
            // Resume also restores the time scale and clears the pause flag before the room object
            // is destroyed.
            Resume();
            Destroy(PhotonRoom.room.gameObject);
            StartCoroutine(Disconnectload());
            Photon_Lobby.Multi = false;
        }
    }

    /// <summary>
    /// Loads the menu only after the Photon connection has fully closed, checking once per frame.
    /// </summary>
    System.Collections.IEnumerator Disconnectload()
    {
        PhotonNetwork.Disconnect();

        while (PhotonNetwork.IsConnected)
        {
            yield return null;
        }

        SceneManager.LoadScene(MultiplayerSettings.menuScene);
    }

    public void QuitGame()
    {
        Debug.Log("Quitting game...");
        Application.Quit();
    }
}
