/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered13 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer13 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer13 : MonoBehaviour
{
    public static string place13;
    public GameObject input13;
    public GameObject textdisplay13;
    public GameObject planettext13;
    public GameObject requirementlvl13;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 200;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    /// <summary>
    /// Per instance, so each conquer13 object pays the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq13inp;
    GameObject conq13but;
    public static bool multi => Photon_Lobby.Multi;

    public void numentered13()
    {
        place13 = input13.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay13.GetComponent<Text>().text = place13 + " Aliens placed";
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        bool isNumber = int.TryParse(place13, out int _nbplace13);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace13 < 0) || (aliens.nbaliens < _nbplace13) || (aliens.nbaliens == 0))
        { textdisplay13.GetComponent<Text>().text = "not enough aliens"; }
        else
        {
            // Example: 200 required and 250 placed adds 250 to the planet, sets the requirement to
            // 0 and takes 250 from aliens.nbaliens; placing exactly 200 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace13 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace13;
                if (AliensRequired < _nbplace13)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 13 are passed on in
                        // multiplayer.
                        playerMovement.ParsingcallRpc(_nbplace13, 13);
                        playerMovement.activeRPC = true;
                    }
                    
                }
                else
                {
                    AliensRequired -= _nbplace13;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace13, 13);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace13;
                planettext13.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl13.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 2000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 200 required and 60 placed leaves "140 Aliens required".
                AliensOnPlanet += _nbplace13;
                AliensRequired -= _nbplace13;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace13, 13);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace13;
                planettext13.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl13.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 60 aliens add 300, on top of any bonus.
            for (int i = 0; i < _nbplace13; i++)
            {
                score.scorecount += 5;
            }
        }
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq13inp = GameObject.FindWithTag("conquerinput13");
        conq13but = GameObject.FindWithTag("conquerbutton13");
        input13.SetActive(false);
        conq13inp.SetActive(false);
        conq13but.SetActive(false);
        planettext13.SetActive(false);
        requirementlvl13.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input13.SetActive(true);
            textdisplay13.SetActive(true);
            conq13inp.SetActive(true);
            conq13but.SetActive(true);
            planettext13.SetActive(true);
            requirementlvl13.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered13 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl13.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input13.SetActive(false);
        textdisplay13.SetActive(false);
        conq13inp.SetActive(false);
        conq13but.SetActive(false);
        planettext13.SetActive(false);
        requirementlvl13.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay13.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
