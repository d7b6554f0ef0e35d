/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered14 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer14 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer14 : MonoBehaviour
{
    public static string place14;
    public GameObject input14;
    public GameObject textdisplay14;
    public GameObject planettext14;
    public GameObject requirementlvl14;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 200;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    /// <summary>
    /// Per instance, so each conquer14 object pays the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq14inp;
    GameObject conq14but;
    public static bool multi => Photon_Lobby.Multi;


    public void numentered14()
    {
        place14 = input14.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay14.GetComponent<Text>().text = place14 + " Aliens placed";
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        bool isNumber = int.TryParse(place14, out int _nbplace14);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace14 < 0) || (aliens.nbaliens < _nbplace14) || (aliens.nbaliens == 0))
        { textdisplay14.GetComponent<Text>().text = "not enough aliens"; }
        else
        {
            // Example: 200 required and 250 placed adds 250 to the planet, sets the requirement to
            // 0 and takes 250 from aliens.nbaliens; placing exactly 200 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace14 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace14;
                if (AliensRequired < _nbplace14)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 14 are passed on in
                        // multiplayer.
                        playerMovement.ParsingcallRpc(_nbplace14, 14);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= _nbplace14;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace14, 14);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace14;
                planettext14.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl14.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 2000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 200 required and 60 placed leaves "140 Aliens required".
                AliensOnPlanet += _nbplace14;
                AliensRequired -= _nbplace14;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace14, 14);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace14;
                planettext14.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl14.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 60 aliens add 300, on top of any bonus.
            for (int i = 0; i < _nbplace14; i++)
            {
                score.scorecount += 5;
            }
        }
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq14inp = GameObject.FindWithTag("conquerinput14");
        conq14but = GameObject.FindWithTag("conquerbutton14");
        input14.SetActive(false);
        conq14inp.SetActive(false);
        conq14but.SetActive(false);
        planettext14.SetActive(false);
        requirementlvl14.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input14.SetActive(true);
            textdisplay14.SetActive(true);
            conq14inp.SetActive(true);
            conq14but.SetActive(true);
            planettext14.SetActive(true);
            requirementlvl14.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered14 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl14.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input14.SetActive(false);
        textdisplay14.SetActive(false);
        conq14inp.SetActive(false);
        conq14but.SetActive(false);
        planettext14.SetActive(false);
        requirementlvl14.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay14.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
