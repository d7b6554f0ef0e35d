/*
 * Lets the player, while inside this planet's trigger, move some of their aliens onto planet 3
 * through a text field and button it shows. Entering the trigger shows the panel and parents the
 * player to the planet, and leaving hides it and detaches. numentered3 reads the typed count and
 * checks it against aliens.nbaliens. It then moves the count from the player's pool to the planet,
 * updates the labels and score, and in multiplayer forwards the amount through playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class conquer3 : MonoBehaviour
{

    public static string place3;
    public GameObject input3;
    public GameObject textdisplay3;
    public GameObject planettext3;
    public GameObject requirementlvl3;
    /// <summary>
    /// Static, so this total and AliensRequired are shared by every conquer3 component rather than
    /// kept per object.
    /// </summary>
    public static int AliensOnPlanet = 0;
    public static int AliensRequiredSet = 150;
    public static int AliensRequired = 150;
    /// <summary>
    /// Per instance, unlike the counts, so one component awards the 1000-point bonus at most once.
    /// </summary>
    public bool conquered = false;
    private GameObject conq3inp, conq3but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered3()
    {
        place3 = input3.GetComponent<Text>().text;
        textdisplay3.GetComponent<Text>().text = place3 + " Aliens placed";

        // Text that is not a whole number, or a negative one, is refused below, so no count or
        // score changes for such input.
        bool isNumber = int.TryParse(place3, out int alienp);

        // A count of zero passes when the player has aliens. While some are still required it
        // takes the partial branch and leaves the counts and score unchanged.
        if (!isNumber || alienp < 0 || aliens.nbaliens < alienp || aliens.nbaliens == 0)
        {
            textdisplay3.GetComponent<Text>().text = "not enough aliens";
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
                        playerMovement.ParsingcallRpc(alienp, 3);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= alienp;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(alienp, 3);
                        playerMovement.activeRPC = true;
                    }

                }
                aliens.nbaliens -= alienp;
                planettext3.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl3.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();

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
                    playerMovement.ParsingcallRpc(alienp, 3);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= alienp;
                planettext3.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl3.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";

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
        conq3inp = GameObject.FindWithTag("conquerinput3");
        conq3but = GameObject.FindWithTag("conquerbutton3");

        input3.SetActive(false);
        conq3inp.SetActive(false);
        conq3but.SetActive(false);
        planettext3.SetActive(false);
        requirementlvl3.SetActive(false);

    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input3.SetActive(true);
            textdisplay3.SetActive(true);
            conq3inp.SetActive(true);
            conq3but.SetActive(true);
            planettext3.SetActive(true);
            requirementlvl3.SetActive(true);

            col.transform.parent = transform;
            // Skipped once the planet is conquered, so the label keeps the planet total written at
            // conquest.
            if (AliensRequired > 0)
            {
                requirementlvl3.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }

        }
    }
    private void OnTriggerExit(Collider col)
    {
        // Like entry, this reacts only to the player.
        if (col.tag != "Player") { return; }
        input3.SetActive(false);
        textdisplay3.SetActive(false);
        conq3inp.SetActive(false);
        conq3but.SetActive(false);
        planettext3.SetActive(false);
        requirementlvl3.SetActive(false);
        textdisplay3.GetComponent<Text>().text = " ";

        // Detached so the player no longer follows the planet's movement.
        col.transform.parent = null;
    }
}
