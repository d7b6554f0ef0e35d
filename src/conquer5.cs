/*
 * Lets the player, while inside this planet's trigger, move some of their aliens onto planet 5
 * through a text field and button it shows. Entering the trigger shows the panel and parents the
 * player to the planet, and leaving hides it and detaches. numentered5 reads the typed count and
 * checks it against aliens.nbaliens. It then moves the count from the player's pool to the planet,
 * updates the labels and score, and in multiplayer forwards the amount through playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class conquer5 : MonoBehaviour
{


    public static string place5;
    public GameObject input5;
    public GameObject textdisplay5;
    public GameObject planettext5;
    public GameObject requirementlvl5;
    /// <summary>
    /// Static, so this total and AliensRequired are shared by every conquer5 component rather than
    /// kept per object.
    /// </summary>
    public static int AliensOnPlanet = 0;
    public static int AliensRequiredSet = 150;
    public static int AliensRequired = 150;
    /// <summary>
    /// Per instance, unlike the counts, so one component awards the 1000-point bonus at most once.
    /// </summary>
    public bool conquered = false;
    private GameObject conq5inp, conq5but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered5()
    {
        place5 = input5.GetComponent<Text>().text;
        textdisplay5.GetComponent<Text>().text = place5 + " Aliens placed";

        // Text that is not a whole number, or a negative one, is refused below, so no count or
        // score changes for such input.
        bool isNumber = int.TryParse(place5, out int alienp);

        // A count of zero passes when the player has aliens. While some are still required it
        // takes the partial branch and leaves the counts and score unchanged.
        if (!isNumber || alienp < 0 || aliens.nbaliens < alienp || aliens.nbaliens == 0)
        {
            textdisplay5.GetComponent<Text>().text = "not enough aliens";
        }
        else
        {
            // Example: with 150 required, placing 100 takes the partial branch and leaves 50.
            // Placing 60 next lands here, the requirement becomes 0 and the planet holds 160.
            if (AliensRequired == 0 || alienp >= AliensRequired)
            {
                AliensOnPlanet += alienp;
                // Placing exactly the remainder subtracts down to zero instead, so the requirement
                // ends at zero either way and never goes negative.
                if (AliensRequired < alienp)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed is sent with this planet's number so other players
                        // update the same planet.
                        playerMovement.ParsingcallRpc(alienp, 5);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= alienp;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(alienp, 5);
                        playerMovement.activeRPC = true;
                    }

                }
                aliens.nbaliens -= alienp;
                planettext5.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl5.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();

                // Later placements still land in this branch because the requirement stays 0, but
                // they earn only the per-alien points.
                if (conquered == false)
                {
                    score.scorecount += 1000;
                    conquered = true;
                }
            }
            else
            {
                AliensOnPlanet += alienp;
                AliensRequired -= alienp;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(alienp, 5);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= alienp;
                planettext5.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl5.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";

            }
            // Adds 5 per alien, so placing 100 aliens adds 500 points.
            for (int i = 0; i < alienp; i++)
            {
                score.scorecount += 5;
            }

        }

    }

    // Start is called before the first frame update
    void Start()
    {
        conq5inp = GameObject.FindWithTag("conquerinput5");
        conq5but = GameObject.FindWithTag("conquerbutton5");

        input5.SetActive(false);
        conq5inp.SetActive(false);
        conq5but.SetActive(false);
        planettext5.SetActive(false);
        requirementlvl5.SetActive(false);

    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input5.SetActive(true);
            textdisplay5.SetActive(true);
            conq5inp.SetActive(true);
            conq5but.SetActive(true);
            planettext5.SetActive(true);
            requirementlvl5.SetActive(true);

            col.transform.parent = transform;
            // Skipped once the planet is conquered, so the label keeps the planet total written at
            // conquest.
            if (AliensRequired > 0)
            {
                requirementlvl5.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }

        }
    }
    private void OnTriggerExit(Collider col)
    {
        // Like entry, this reacts only to the player.
        if (col.tag != "Player") { return; }
        input5.SetActive(false);
        textdisplay5.SetActive(false);
        conq5inp.SetActive(false);
        conq5but.SetActive(false);
        planettext5.SetActive(false);
        requirementlvl5.SetActive(false);
        textdisplay5.GetComponent<Text>().text = " ";

        // Detached so the player no longer follows the planet's movement.
        col.transform.parent = null;
    }
}
