/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered15 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer15 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer15 : MonoBehaviour
{
    public static string place15;
    public GameObject input15;
    public GameObject textdisplay15;
    public GameObject planettext15;
    public GameObject requirementlvl15;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 200;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    /// <summary>
    /// Per instance, so each conquer15 object pays the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq15inp;
    GameObject conq15but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered15()
    {
        place15 = input15.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay15.GetComponent<Text>().text = place15 + " Aliens placed";
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        bool isNumber = int.TryParse(place15, out int _nbplace15);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace15 < 0) || (aliens.nbaliens < _nbplace15) || (aliens.nbaliens == 0))
        { textdisplay15.GetComponent<Text>().text = "not enough aliens"; }
        else
        {
            // Example: 200 required and 250 placed adds 250 to the planet, sets the requirement to
            // 0 and takes 250 from aliens.nbaliens; placing exactly 200 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace15 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace15;
                if (AliensRequired < _nbplace15)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 15 are passed on in
                        // multiplayer.
                        playerMovement.ParsingcallRpc(_nbplace15, 15);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= _nbplace15;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace15, 15);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace15;
                planettext15.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl15.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 2000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 200 required and 60 placed leaves "140 Aliens required".
                AliensOnPlanet += _nbplace15;
                AliensRequired -= _nbplace15;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace15, 15);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace15;
                planettext15.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl15.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 60 aliens add 300, on top of any bonus.
            for (int i = 0; i < _nbplace15; i++)
            {
                score.scorecount += 5;
            }
        }
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq15inp = GameObject.FindWithTag("conquerinput15");
        conq15but = GameObject.FindWithTag("conquerbutton15");
        input15.SetActive(false);
        conq15inp.SetActive(false);
        conq15but.SetActive(false);
        planettext15.SetActive(false);
        requirementlvl15.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input15.SetActive(true);
            textdisplay15.SetActive(true);
            conq15inp.SetActive(true);
            conq15but.SetActive(true);
            planettext15.SetActive(true);
            requirementlvl15.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered15 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl15.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input15.SetActive(false);
        textdisplay15.SetActive(false);
        conq15inp.SetActive(false);
        conq15but.SetActive(false);
        planettext15.SetActive(false);
        requirementlvl15.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay15.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
