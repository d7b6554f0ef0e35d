using UnityEngine;
using UnityEngine.UI;
using TMPro;



/// <summary>
/// Player-landed planet 8: shows the placement UI while the player is in its trigger and tracks
/// aliens placed against a requirement shared by every instance.
/// </summary>
public class conquer8 : MonoBehaviour
{
    public static int AliensRequiredSet = 150;
    /// <summary>
    /// Static, so every conquer8 instance shares it; a placement smaller than what remains takes
    /// the second branch, so it stays at zero or above.
    /// </summary>
    public static int AliensRequired = 150;
    public static string place8;

    public static int AliensOnPlanet;
    public bool conquered = false;
    public GameObject input8;
    public GameObject textdisplay8;
    public GameObject planettext8;
    public GameObject requirementlvl8;


    private GameObject conq8inp;
    private GameObject conq8but;

    public static bool multi => Photon_Lobby.Multi;




    public void numentered8()
    {

        // store number input in string to be displayed
        place8 = (input8.GetComponent<Text>().text);
        // Shown before parsing; text that is not a whole number, or a negative one, gets the
        // refusal below instead.
        textdisplay8.GetComponent<Text>().text = place8 + " Aliens placed";
        // convert to int for calculation
        bool isNumber = int.TryParse(place8, out int placed8);

        // check if there are enough aliens in the castle to fulfill the required number
        if (!isNumber || placed8 < 0 || aliens.nbaliens < placed8 || aliens.nbaliens == 0)
        {
            textdisplay8.GetComponent<Text>().text = "not enough aliens";
            return;
        }

        // conquer counter adds the input alien number to logic
        // if that counter reaches the aliens required, the requirement drops to 0 at most; in multiplayer the alien counter is transmitted

        if (AliensRequired == 0 || placed8 >= AliensRequired)
        {
            AliensOnPlanet = AliensOnPlanet + placed8;
            
            if (AliensRequired < placed8)
            {
                // Clamped to zero: requirement 150 with 200 placed gives 0, not -50.
                AliensRequired = 0;
                if (multi)
                {

                    // The amount placed now is sent, not the total on the planet; 8 names this
                    // planet.
                    playerMovement.ParsingcallRpc(placed8, 8);
                    playerMovement.activeRPC = true;


                }
            }
            else
            {
                AliensRequired = AliensRequired - placed8;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(placed8, 8);
                    playerMovement.activeRPC = true;
                }
            }
            
            aliens.nbaliens = aliens.nbaliens - placed8;
            planettext8.GetComponent<Text>().text = "Planet Conquered";
            requirementlvl8.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet;
            // The 1000 bonus is per instance and paid once, though the counters are static.
            if (conquered == false)
            {
                score.scorecount = score.scorecount + 1000;
                conquered = true;
            }
        }
        else
        {
            AliensOnPlanet = AliensOnPlanet + placed8;
            AliensRequired = AliensRequired - placed8;
            if (multi)
            {
                playerMovement.ParsingcallRpc(placed8, 8);
                playerMovement.activeRPC = true;
            }
            aliens.nbaliens = aliens.nbaliens - placed8;
            planettext8.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet;
            requirementlvl8.GetComponent<Text>().text = AliensRequired + " Aliens required";
        }

      
        // score adds 5 points per alien put in
        for (int i = 0; i < placed8; i++)
        {
            score.scorecount = score.scorecount + 5;
        }
    }
    private void Start()
    {
        conq8inp = GameObject.FindWithTag("conquerinput8");
        conq8but = GameObject.FindWithTag("conquerbutton8");
        input8.SetActive(false);
        conq8inp.SetActive(false);
        conq8but.SetActive(false);
        planettext8.SetActive(false);
        requirementlvl8.SetActive(false);
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input8.SetActive(true);
            textdisplay8.SetActive(true);
            conq8inp.SetActive(true);
            conq8but.SetActive(true);
            planettext8.SetActive(true);
            requirementlvl8.SetActive(true);
            // The player is parented to the planet so it moves with it until exit.
            col.transform.parent = gameObject.transform;

            // Leaves the conquered text in place once the requirement is met.
            if (AliensRequired > 0)
            {
                requirementlvl8.GetComponent<Text>().text = AliensRequired + " Aliens required";
            }
        }


    }
    private void OnTriggerExit(Collider col)
    {
        // Only the player leaving, as on entry, hides the UI and is unparented.
        if (col.tag != "Player") { return; }
        input8.SetActive(false);
        textdisplay8.SetActive(false);
        conq8inp.SetActive(false);
        conq8but.SetActive(false);
        planettext8.SetActive(false);
        requirementlvl8.SetActive(false);
        textdisplay8.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }

}
