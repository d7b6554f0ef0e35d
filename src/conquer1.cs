/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered1 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer1 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer1 : MonoBehaviour
{
    public static string place1;
    public GameObject input1;
    public GameObject textdisplay1;
    public GameObject planettext1;
    public GameObject requirementlvl1;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 150;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 150;
    /// <summary>
    /// Per instance, so each conquer1 object pays the 1000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq1inp;
    GameObject conq1but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered1()
    {
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        place1 = input1.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay1.GetComponent<Text>().text = place1 + " Aliens placed";
        bool isNumber = int.TryParse(place1, out int _nbplace1);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace1 < 0) || (aliens.nbaliens < _nbplace1) || (aliens.nbaliens == 0))
        { textdisplay1.GetComponent<Text>().text = "not enough aliens"; }
        else 
        {
            // Example: 150 required and 200 placed adds 200 to the planet, sets the requirement to
            // 0 and takes 200 from aliens.nbaliens; placing exactly 150 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace1 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace1;
                if (AliensRequired < _nbplace1)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 1 are passed on whenever
                        // multiplayer is active.
                        playerMovement.ParsingcallRpc(_nbplace1, 1);
                        playerMovement.activeRPC = true;
                    }

                }
                else
                {
                    AliensRequired -= _nbplace1;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace1, 1);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace1;
                planettext1.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl1.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 1000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 150 required and 40 placed leaves "110 Aliens required".
                AliensOnPlanet += _nbplace1;
                AliensRequired -= _nbplace1;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace1, 1);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace1;
                planettext1.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl1.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 40 aliens add 200, on top of any bonus.
            for (int i = 0; i < _nbplace1; i++)
            {
                score.scorecount += 5;
            }
        }       
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq1inp = GameObject.FindWithTag("conquerinput1");
        conq1but = GameObject.FindWithTag("conquerbutton1");
        input1.SetActive(false);
        conq1inp.SetActive(false);
        conq1but.SetActive(false);
        planettext1.SetActive(false);
        requirementlvl1.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input1.SetActive(true);
            textdisplay1.SetActive(true);
            conq1inp.SetActive(true);
            conq1but.SetActive(true);
            planettext1.SetActive(true);
            requirementlvl1.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered1 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl1.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input1.SetActive(false);
        textdisplay1.SetActive(false);
        conq1inp.SetActive(false);
        conq1but.SetActive(false);
        planettext1.SetActive(false);
        requirementlvl1.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay1.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
