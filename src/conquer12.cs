/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered12 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer12 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer12 : MonoBehaviour
{
    public static string place12;
    public GameObject input12;
    public GameObject textdisplay12;
    public GameObject planettext12;
    public GameObject requirementlvl12;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 200;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    /// <summary>
    /// Per instance, so each conquer12 object pays the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq12inp;
    GameObject conq12but;
    public static bool multi => Photon_Lobby.Multi;

    public void numentered12()
    {
        place12 = input12.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay12.GetComponent<Text>().text = place12 + " Aliens placed";
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        bool isNumber = int.TryParse(place12, out int _nbplace12);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace12 < 0) || (aliens.nbaliens < _nbplace12) || (aliens.nbaliens == 0))
        { textdisplay12.GetComponent<Text>().text = "not enough aliens"; }
        else
        {
            // Example: 200 required and 250 placed adds 250 to the planet, sets the requirement to
            // 0 and takes 250 from aliens.nbaliens; placing exactly 200 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace12 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace12;
                if (AliensRequired < _nbplace12)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 12 are passed on in
                        // multiplayer.
                        playerMovement.ParsingcallRpc(_nbplace12, 12);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= _nbplace12;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace12, 12);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace12;
                planettext12.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl12.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 2000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 200 required and 60 placed leaves "140 Aliens required".
                AliensOnPlanet += _nbplace12;
                AliensRequired -= _nbplace12;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace12, 12);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace12;
                planettext12.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl12.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 60 aliens add 300, on top of any bonus.
            for (int i = 0; i < _nbplace12; i++)
            {
                score.scorecount += 5;
            }
        }
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq12inp = GameObject.FindWithTag("conquerinput12");
        conq12but = GameObject.FindWithTag("conquerbutton12");
        input12.SetActive(false);
        conq12inp.SetActive(false);
        conq12but.SetActive(false);
        planettext12.SetActive(false);
        requirementlvl12.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input12.SetActive(true);
            textdisplay12.SetActive(true);
            conq12inp.SetActive(true);
            conq12but.SetActive(true);
            planettext12.SetActive(true);
            requirementlvl12.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered12 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl12.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input12.SetActive(false);
        textdisplay12.SetActive(false);
        conq12inp.SetActive(false);
        conq12but.SetActive(false);
        planettext12.SetActive(false);
        requirementlvl12.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay12.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
