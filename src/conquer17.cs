/*
 * Lets the player, while inside this planet's trigger, move some of their aliens onto planet 17
 * through a text field and button it shows. Entering the trigger shows the panel and parents the
 * player to the planet, and leaving hides it and detaches. numentered17 reads the typed count and
 * checks it against aliens.nbaliens. It then moves the count from the player's pool to the planet,
 * updates the labels and score, and in multiplayer forwards the amount through playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class conquer17 : MonoBehaviour
{

    public static string place17;
    public GameObject input17;
    public GameObject textdisplay17;
    public GameObject planettext17;
    public GameObject requirementlvl17;
    /// <summary>
    /// Static, so this total and AliensRequired are shared by every conquer17 component rather than
    /// kept per object.
    /// </summary>
    public static int AliensOnPlanet = 0;
    public static int AliensRequiredSet = 250;
    public static int AliensRequired = 250;
    /// <summary>
    /// Per instance, unlike the counts, so one component awards the 3000-point bonus at most once.
    /// </summary>
    public bool conquered = false;
    private GameObject conq17inp, conq17but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered17()
    {
        place17 = input17.GetComponent<Text>().text;
        textdisplay17.GetComponent<Text>().text = place17 + " Aliens placed";

        // Text that is not a whole number, or a negative one, is refused below, so no count or
        // score changes for such input.
        bool isNumber = int.TryParse(place17, out int alienp);

        // A count of zero passes when the player has aliens. While some are still required it
        // takes the partial branch and leaves the counts and score unchanged.
        if (!isNumber || alienp < 0 || aliens.nbaliens < alienp || aliens.nbaliens == 0)
        {
            textdisplay17.GetComponent<Text>().text = "not enough aliens";
        }
        else
        {
            // Example: with 250 required, placing 100 takes the partial branch and leaves 150.
            // Placing 200 next lands here, the requirement becomes 0 and the planet holds 300.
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
                        playerMovement.ParsingcallRpc(alienp, 17);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= alienp;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(alienp, 17);
                        playerMovement.activeRPC = true;
                    }

                }
                aliens.nbaliens -= alienp;
                planettext17.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl17.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();

                // Later placements still land in this branch because the requirement stays 0, but
                // they earn only the per-alien points.
                if (conquered == false)
                {
                    score.scorecount += 3000;
                    conquered = true;
                }
            }
            else
            {
                AliensOnPlanet += alienp;
                AliensRequired -= alienp;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(alienp, 17);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= alienp;
                planettext17.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl17.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";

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
        conq17inp = GameObject.FindWithTag("conquerinput17");
        conq17but = GameObject.FindWithTag("conquerbutton17");

        input17.SetActive(false);
        conq17inp.SetActive(false);
        conq17but.SetActive(false);
        planettext17.SetActive(false);
        requirementlvl17.SetActive(false);

    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input17.SetActive(true);
            textdisplay17.SetActive(true);
            conq17inp.SetActive(true);
            conq17but.SetActive(true);
            planettext17.SetActive(true);
            requirementlvl17.SetActive(true);

            col.transform.parent = transform;
            // Skipped once the planet is conquered, so the label keeps the planet total written at
            // conquest.
            if (AliensRequired > 0)
            {
                requirementlvl17.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }

        }
    }
    private void OnTriggerExit(Collider col)
    {
        // Like entry, this reacts only to the player.
        if (col.tag != "Player") { return; }
        input17.SetActive(false);
        textdisplay17.SetActive(false);
        conq17inp.SetActive(false);
        conq17but.SetActive(false);
        planettext17.SetActive(false);
        requirementlvl17.SetActive(false);
        textdisplay17.GetComponent<Text>().text = " ";

        // Detached so the player no longer follows the planet's movement.
        col.transform.parent = null;
    }
}
