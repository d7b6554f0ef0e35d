/*
 * Shows a conquest panel for planet 9 while the player's ship is in its trigger, parenting the
 * ship to this object so it moves with it. The button handler takes a typed number of aliens from
 * the cargo, adds them to the static planet counts, lowers the remaining requirement, grants a
 * one-time bonus when it is met and, in multiplayer, sends the amount through playerMovement. The
 * tagged input and button must be active when Start runs, since FindWithTag finds only active
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer9 : MonoBehaviour
{
    public static string place9;
    public GameObject input9;
    public GameObject textdisplay9;
    public GameObject planettext9;
    public GameObject requirementlvl9;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    public static int AliensRequired = 200;
    /// <summary>
    /// Per instance, unlike the static counts, so each conquer9 object grants the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    private GameObject conq9inp;
    private GameObject conq9but;
    /// <summary>
    /// Read anew on every use, so it follows Photon_Lobby.Multi as that value changes.
    /// </summary>
    public static bool multi => Photon_Lobby.Multi;
    /// <summary>
    /// Button handler. Text that is not a whole number, or a negative one, is refused before any
    /// count changes. The text set on the next lines is replaced if the check fails.
    /// </summary>
    public void numentered9()
    {
        place9 = input9.GetComponent<Text>().text;
        textdisplay9.GetComponent<Text>().text = place9 + " Aliens placed";
        bool isNumber = int.TryParse(place9, out int aliensToPlace);
        if (!isNumber || aliensToPlace < 0 || aliens.nbaliens < aliensToPlace || (aliens.nbaliens == 0))
        {
            textdisplay9.GetComponent<Text>().text = "not enough aliens";
            return;
        }

        // Taken when the requirement is already met or this placement meets it. With 200 required,
        // placing 250 sets it to 0 through the first branch and placing exactly 200 reaches 0
        // through the subtraction; either way it never drops below zero.
        if (AliensRequired == 0 || aliensToPlace >= AliensRequired)
        {
            AliensOnPlanet += aliensToPlace;
            if (AliensRequired < aliensToPlace)
            {
                AliensRequired = 0;
                if (multi == true)
                {
                    // Sends the amount placed tagged with planet number 9.
                    playerMovement.ParsingcallRpc(aliensToPlace, 9);
                    playerMovement.activeRPC = true;
                }
            }
            else
            {
                AliensRequired = AliensRequired - aliensToPlace;

                if (multi == true)
                {
                    playerMovement.ParsingcallRpc(aliensToPlace, 9);
                    playerMovement.activeRPC = true;
                }
            }
            aliens.nbaliens -= aliensToPlace;
            planettext9.GetComponent<Text>().text = "Planet Conquered";
            requirementlvl9.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet;
            if (conquered == false)
            {
                score.scorecount += 2000;
                conquered = true;
            }
        }
        else
        {
            // Only reached with less than the requirement, so 50 against 200 leaves 150 and does
            // not mark the planet conquered.
            AliensOnPlanet += aliensToPlace;
            AliensRequired = AliensRequired - aliensToPlace;
            if (multi == true)
            {
                playerMovement.ParsingcallRpc(aliensToPlace, 9);
                playerMovement.activeRPC = true;
            }
            aliens.nbaliens -= aliensToPlace;
            planettext9.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet;
            requirementlvl9.GetComponent<Text>().text = AliensRequired + " Aliens required";

        }
        //score
        for (int i = 0; i < aliensToPlace; i++)
        {
            score.scorecount += 5;
        }



    }

    void Start()
    {

        conq9inp = GameObject.FindWithTag("conquerinput9");
        conq9but = GameObject.FindWithTag("conquerbutton9");

        input9.SetActive(false);
        conq9inp.SetActive(false);
        conq9but.SetActive(false);
        planettext9.SetActive(false);
        requirementlvl9.SetActive(false);

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input9.SetActive(true);
            textdisplay9.SetActive(true);
            conq9inp.SetActive(true);
            conq9but.SetActive(true);
            planettext9.SetActive(true);
            requirementlvl9.SetActive(true);

            // On exit the parent is set to null, so any parent the ship had before entering is not
            // restored.
            col.transform.parent = transform;

            if (AliensRequired > 0)
            {
                requirementlvl9.GetComponent<Text>().text = AliensRequired + " Aliens required";
            }


        }
    }

    /// <summary>
    /// Like entry, only the ship leaving hides the UI and is unparented.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input9.SetActive(false);
        textdisplay9.SetActive(false);

        conq9inp.SetActive(false);
        conq9but.SetActive(false);
        planettext9.SetActive(false);
        requirementlvl9.SetActive(false);

        textdisplay9.GetComponent<Text>().text = "";

        col.transform.parent = null;
    }

}
