/*
 * Lets the player, while inside this planet's trigger, move some of their aliens onto planet 18
 * through a text field and button it shows. Entering the trigger shows the panel and parents the
 * player to the planet, and leaving hides it and detaches. numentered18 reads the typed count and
 * checks it against aliens.nbaliens. It then moves the count from the player's pool to the planet,
 * updates the labels and score, and in multiplayer forwards the amount through playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class conquer18 : MonoBehaviour
{
    public static string place18;
    public GameObject input18;
    public GameObject textdisplay18;
    public GameObject planettext18;
    public GameObject requirementlvl18;
    /// <summary>
    /// Static, so this total and AliensRequired are shared by every conquer18 component rather than
    /// kept per object.
    /// </summary>
    public static int AliensOnPlanet = 0;
    public static int AliensRequiredSet = 250;
    public static int AliensRequired = 250;
    /// <summary>
    /// Per instance, unlike the counts, so one component awards the 3000-point bonus at most once.
    /// </summary>
    public bool conquered = false;
    private GameObject conq18inp, conq18but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered18()
    {
        place18 = input18.GetComponent<Text>().text;
        textdisplay18.GetComponent<Text>().text = place18 + " Aliens placed";

        // Text that is not a whole number, or a negative one, is refused below, so no count or
        // score changes for such input.
        bool isNumber = int.TryParse(place18, out int alienp);

        // A count of zero passes when the player has aliens. While some are still required it
        // takes the partial branch and leaves the counts and score unchanged.
        if (!isNumber || alienp < 0 || aliens.nbaliens < alienp || aliens.nbaliens == 0)
        {
            textdisplay18.GetComponent<Text>().text = "not enough aliens";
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
                        playerMovement.ParsingcallRpc(alienp, 18);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= alienp;

                }
                // Runs after either outcome of the check above.
                if (multi)
                {
                    playerMovement.ParsingcallRpc(alienp, 18);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= alienp;
                planettext18.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl18.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();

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
                    playerMovement.ParsingcallRpc(alienp, 18);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= alienp;
                planettext18.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl18.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";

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
        conq18inp = GameObject.FindWithTag("conquerinput18");
        conq18but = GameObject.FindWithTag("conquerbutton18");

        input18.SetActive(false);
        conq18inp.SetActive(false);
        conq18but.SetActive(false);
        planettext18.SetActive(false);
        requirementlvl18.SetActive(false);

    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input18.SetActive(true);
            textdisplay18.SetActive(true);
            conq18inp.SetActive(true);
            conq18but.SetActive(true);
            planettext18.SetActive(true);
            requirementlvl18.SetActive(true);

            col.transform.parent = transform;
            // Skipped once the planet is conquered, so the label keeps the planet total written at
            // conquest.
            if (AliensRequired > 0)
            {
                requirementlvl18.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }

        }
    }
    private void OnTriggerExit(Collider col)
    {
        // Like entry, this reacts only to the player.
        if (col.tag != "Player") { return; }
        input18.SetActive(false);
        textdisplay18.SetActive(false);
        conq18inp.SetActive(false);
        conq18but.SetActive(false);
        planettext18.SetActive(false);
        requirementlvl18.SetActive(false);
        textdisplay18.GetComponent<Text>().text = " ";

        col.transform.parent = null;
    }


}
