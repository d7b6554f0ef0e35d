/*
 * Handles menu buttons: navigation loads scenes at fixed offsets from the active scene's build
 * index, other handlers set public static flags for keyboard layout and match length, and mute is
 * restored from and saved to player preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public static bool Keyboard = true;
    /// <summary>
    /// FiveMin, tenMin and FifteenMin write fiveMinutes and notTenMinutes as the pairs true/true,
    /// false/false and false/true.
    /// </summary>
    public static bool fiveMinutes = false;
    public static bool notTenMinutes = false;
    public void PlayGame()
    {
        // From build index 3 this loads index 4; every target here shifts if scenes are reordered
        // in the build.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Go2Settings()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 2);
    }

    public void Return()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 2);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void Go2Settings2()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);

    }

    public void qwerty()
    {
        Keyboard = true;
    }

    public void azerty()
    {
        Keyboard = false;
    }
    private bool isMuted;

    void Start()
    {
        // GetInt gives 0 for a key never saved, so a first launch starts unmuted.
        isMuted = (PlayerPrefs.GetInt("MUTED") == 1);
        AudioListener.pause = isMuted;
    }

    public void MutePressed()
    {
        isMuted = !isMuted;
        AudioListener.pause = isMuted;


        // Saved as 1 or 0, matching the test in Start.
        PlayerPrefs.SetInt("MUTED", isMuted ? 1 : 0);
    }

    public void FiveMin()
    {
        fiveMinutes = true;
        notTenMinutes = true;
    }
    public void tenMin()
    {
        fiveMinutes = false;
        notTenMinutes = false;
    }

    public void FifteenMin()
    {
        fiveMinutes = false;
        notTenMinutes = true;
    }
}
