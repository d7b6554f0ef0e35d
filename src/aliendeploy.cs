/*
 * Shows a deploy panel while the player's ship is in this trigger and hides it again on exit, and
 * its button handler moves a typed number of aliens from the ship's cargo into a shared base
 * total. FindWithTag finds only active objects, so the tagged input and button must be active when
 * Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class aliendeploy : MonoBehaviour
{
    public static string deploy;
    public GameObject input;
    public GameObject textdisplay;
   
    public GameObject shipbasetext;
    public GameObject aliensinbase;

    /// <summary>
    /// Static, so every deploy trigger adds to one total.
    /// </summary>
    public static int AliensInBase;

    private GameObject depinp;
    private GameObject depbut;
    //button onClick function
    public void numentered()
    {
        deploy = input.GetComponent<Text>().text;

        textdisplay.GetComponent<Text>().text = deploy + " Aliens deployed";
        
        // The zero test also rejects deploying 0 from an empty cargo. A request equal to the cargo
        // is allowed and empties it. Text that is not a whole number, or a negative one, is refused.
        if (!int.TryParse(deploy, out int amount) || amount < 0 || aliens.nbaliens < amount ||(aliens.nbaliens == 0))
        {
            textdisplay.GetComponent<Text>().text = "not enough aliens";
            return;
        }
        
        
        // With 40 in the cargo, a request of 30 adds 30 here and leaves 10 aboard.
        AliensInBase += amount;

        aliens.nbaliens -= amount;
        shipbasetext.GetComponent<Text>().text = "Aliens in base: " + AliensInBase;

        aliensinbase.GetComponent<Text>().text = "ALIENSIBASE: " + AliensInBase;

    }

    void Start()
    {

        depinp = GameObject.FindWithTag("deployinput");
        depbut = GameObject.FindWithTag("deploybutton");

        input.SetActive(false);
        depbut.SetActive(false);
        depinp.SetActive(false);
        shipbasetext.SetActive(false); 
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input.SetActive(true);
            textdisplay.SetActive(true);
            depinp.SetActive(true);
            depbut.SetActive(true);
            shipbasetext.SetActive(true); 
        }
    }

    /// <summary>
    /// Takes no collider, so any object leaving the trigger hides the panel and clears the message.
    /// </summary>
    void OnTriggerExit()
    {
        input.SetActive(false);
        textdisplay.SetActive(false);
        depinp.SetActive(false);
        depbut.SetActive(false);
        shipbasetext.SetActive(false);

        textdisplay.GetComponent<Text>().text = "";
    }
}
