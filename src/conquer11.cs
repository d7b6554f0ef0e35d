/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered11 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer11 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer11 : MonoBehaviour
{
    public static string place11;
    public GameObject input11;
    public GameObject textdisplay11;
    public GameObject planettext11;
    public GameObject requirementlvl11;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 200;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    /// <summary>
    /// Per instance, so each conquer11 object pays the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq11inp;
    GameObject conq11but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered11()
    {
        place11 = input11.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay11.GetComponent<Text>().text = place11 + " Aliens placed";
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        bool isNumber = int.TryParse(place11, out int _nbplace11);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace11 < 0) || (aliens.nbaliens < _nbplace11) || (aliens.nbaliens == 0))
        { textdisplay11.GetComponent<Text>().text = "not enough aliens"; }
        else
        {
            // Example: 200 required and 250 placed adds 250 to the planet, sets the requirement to
            // 0 and takes 250 from aliens.nbaliens; placing exactly 200 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace11 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace11;
                if (AliensRequired < _nbplace11)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 11 are passed on in
                        // multiplayer.
                        playerMovement.ParsingcallRpc(_nbplace11, 11);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= _nbplace11;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace11, 11);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace11;
                planettext11.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl11.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 2000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 200 required and 60 placed leaves "140 Aliens required".
                AliensOnPlanet += _nbplace11;
                AliensRequired -= _nbplace11;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace11, 11);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace11;
                planettext11.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl11.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 60 aliens add 300, on top of any bonus.
            for (int i = 0; i < _nbplace11; i++)
            {
                score.scorecount += 5;
            }
        }
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq11inp = GameObject.FindWithTag("conquerinput11");
        conq11but = GameObject.FindWithTag("conquerbutton11");
        input11.SetActive(false);
        conq11inp.SetActive(false);
        conq11but.SetActive(false);
        planettext11.SetActive(false);
        requirementlvl11.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input11.SetActive(true);
            textdisplay11.SetActive(true);
            conq11inp.SetActive(true);
            conq11but.SetActive(true);
            planettext11.SetActive(true);
            requirementlvl11.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered11 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl11.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input11.SetActive(false);
        textdisplay11.SetActive(false);
        conq11inp.SetActive(false);
        conq11but.SetActive(false);
        planettext11.SetActive(false);
        requirementlvl11.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay11.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
