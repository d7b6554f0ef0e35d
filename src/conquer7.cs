using UnityEngine;
using UnityEngine.UI;
using TMPro;



/// <summary>
/// Player-landed planet 7: shows the placement UI while the player is in its trigger and tracks
/// aliens placed against a requirement shared by every instance.
/// </summary>
public class conquer7 : MonoBehaviour
{
    public static int AliensRequiredSet = 150;
    /// <summary>
    /// Static, so every conquer7 instance shares it; a placement smaller than what remains takes
    /// the second branch, so it stays at zero or above.
    /// </summary>
    public static int AliensRequired = 150;
    public static string place7;

    public static int AliensOnPlanet;
    public bool conquered = false;
    public GameObject input7;
    public GameObject textdisplay7;
    public GameObject planettext7;
    public GameObject requirementlvl7;


    private GameObject conq7inp;
    private GameObject conq7but;

    public static bool multi => Photon_Lobby.Multi;




    public void numentered7()
    {

        // store number input in string to be displayed
        place7 = (input7.GetComponent<Text>().text);
        // Shown before parsing; text that is not a whole number, or a negative one, gets the
        // refusal below instead.
        textdisplay7.GetComponent<Text>().text = place7 + " Aliens placed";
        // convert to int for calculation
        bool isNumber = int.TryParse(place7, out int placed7);

        // check if there are enough aliens in the castle to fulfill the required number
        if (!isNumber || placed7 < 0 || aliens.nbaliens < placed7 || aliens.nbaliens == 0)
        {
            textdisplay7.GetComponent<Text>().text = "not enough aliens";
            return;
        }

        // conquer counter adds the input alien number to logic
        // if that counter reaches the aliens required, the requirement drops to 0 at most; in multiplayer the alien counter is transmitted

        if (AliensRequired == 0 || placed7 >= AliensRequired)
        {
            AliensOnPlanet = AliensOnPlanet + placed7;
            
            if (AliensRequired < placed7)
            {
                // Clamped to zero: requirement 150 with 200 placed gives 0, not -50.
                AliensRequired = 0;
                if (multi)
                {
                    // The amount placed now is sent, not the total on the planet; 7 names this
                    // planet.
                    playerMovement.ParsingcallRpc(placed7, 7);
                    playerMovement.activeRPC = true;
                }
            }
            else
            {
                AliensRequired = AliensRequired - placed7;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(placed7, 7);
                    playerMovement.activeRPC = true;
                }
            }
            
            aliens.nbaliens = aliens.nbaliens - placed7;
            planettext7.GetComponent<Text>().text = "Planet Conquered";
            requirementlvl7.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet;
            // The 1000 bonus is per instance and paid once, though the counters are static.
            if (conquered == false)
            {
                score.scorecount = score.scorecount + 1000;
                conquered = true;
            }
        }
        else
        {
            AliensOnPlanet = AliensOnPlanet + placed7;
            AliensRequired = AliensRequired - placed7;

            if (multi)
            {
                playerMovement.ParsingcallRpc(placed7, 7);
                playerMovement.activeRPC = true;
            }

            aliens.nbaliens = aliens.nbaliens - placed7;
            planettext7.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet;
            requirementlvl7.GetComponent<Text>().text = AliensRequired + " Aliens required";
        }

      
        // score adds 5 points per alien put in
        for (int i = 0; i < placed7; i++)
        {
            score.scorecount = score.scorecount + 5;
        }
    }
    private void Start()
    {
        conq7inp = GameObject.FindWithTag("conquerinput7");
        conq7but = GameObject.FindWithTag("conquerbutton7");
        input7.SetActive(false);
        conq7inp.SetActive(false);
        conq7but.SetActive(false);
        planettext7.SetActive(false);
        requirementlvl7.SetActive(false);
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input7.SetActive(true);
            textdisplay7.SetActive(true);
            conq7inp.SetActive(true);
            conq7but.SetActive(true);
            planettext7.SetActive(true);
            requirementlvl7.SetActive(true);
            // The player is parented to the planet so it moves with it until exit.
            col.transform.parent = gameObject.transform;

            // Leaves the conquered text in place once the requirement is met.
            if (AliensRequired > 0)
            {
                requirementlvl7.GetComponent<Text>().text = AliensRequired + " Aliens required";
            }
        }


    }
    private void OnTriggerExit(Collider col)
    {
        // Only the player leaving, as on entry, hides the UI and is unparented.
        if (col.tag != "Player") { return; }
        input7.SetActive(false);
        textdisplay7.SetActive(false);
        conq7inp.SetActive(false);
        conq7but.SetActive(false);
        planettext7.SetActive(false);
        requirementlvl7.SetActive(false);
        textdisplay7.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }

}
