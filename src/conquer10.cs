/*
 * Lets the player, while inside this planet's trigger, move aliens from aliens.nbaliens onto the
 * planet. Entering shows the input UI and parents the player to the planet; leaving hides it and
 * detaches. numentered10 validates the typed amount, updates the static requirement and planet
 * totals shared by all conquer10 instances, adds score, and in multiplayer hands the amount to
 * playerMovement.
 */
using UnityEngine;
using UnityEngine.UI;

public class conquer10 : MonoBehaviour
{
    public static string place10;
    public GameObject input10;
    public GameObject textdisplay10;
    public GameObject planettext10;
    public GameObject requirementlvl10;
    /// <summary>
    /// Counts down as aliens are placed; once a placement meets it, it is 0 and stays 0, since both
    /// conquest paths leave it there.
    /// </summary>
    public static int AliensRequired = 200;
    public static int AliensOnPlanet;
    public static int AliensRequiredSet = 200;
    /// <summary>
    /// Per instance, so each conquer10 object pays the 2000 bonus once.
    /// </summary>
    public bool conquered = false;
    GameObject conq10inp;
    GameObject conq10but;
    public static bool multi => Photon_Lobby.Multi;

    public void numentered10()
    {
        place10 = input10.GetComponent<Text>().text;
        // Shown before validation; a refused amount overwrites it with the refusal message.
        textdisplay10.GetComponent<Text>().text = place10 + " Aliens placed";
        // Text that is not a whole number, or a negative one, is refused like a lack of aliens.
        bool isNumber = int.TryParse(place10, out int _nbplace10);
        // An amount of 0 passes while aliens remain and goes to the partial branch, changing no
        // totals.
        if (!isNumber || (_nbplace10 < 0) || (aliens.nbaliens < _nbplace10) || (aliens.nbaliens == 0))
        { textdisplay10.GetComponent<Text>().text = "not enough aliens"; }
        else
        {
            // Example: 200 required and 250 placed adds 250 to the planet, sets the requirement to
            // 0 and takes 250 from aliens.nbaliens; placing exactly 200 subtracts down to 0
            // instead.
            if (AliensRequired == 0 || _nbplace10 >= AliensRequired)
            {
                AliensOnPlanet += _nbplace10;
                if (AliensRequired < _nbplace10)
                {
                    AliensRequired = 0;
                    if (multi)
                    {
                        // The amount placed and the planet number 10 are passed on in
                        // multiplayer.
                        playerMovement.ParsingcallRpc(_nbplace10, 10);
                        playerMovement.activeRPC = true;
                    }
                }
                else
                {
                    AliensRequired -= _nbplace10;
                    if (multi)
                    {
                        playerMovement.ParsingcallRpc(_nbplace10, 10);
                        playerMovement.activeRPC = true;
                    }
                }
                aliens.nbaliens -= _nbplace10;
                planettext10.GetComponent<Text>().text = "Planet Conquered";
                requirementlvl10.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                if (conquered == false)
                {
                    score.scorecount += 2000;
                    conquered = true;
                }
            }
            else
            {
                // Partial placement: 200 required and 60 placed leaves "140 Aliens required".
                AliensOnPlanet += _nbplace10;
                AliensRequired -= _nbplace10;
                if (multi)
                {
                    playerMovement.ParsingcallRpc(_nbplace10, 10);
                    playerMovement.activeRPC = true;
                }
                aliens.nbaliens -= _nbplace10;
                planettext10.GetComponent<Text>().text = "Aliens on planet: " + AliensOnPlanet.ToString();
                requirementlvl10.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
            // Adds 5 points per alien, so 60 aliens add 300, on top of any bonus.
            for (int i = 0; i < _nbplace10; i++)
            {
                score.scorecount += 5;
            }
        }
    }

    void Start()
    {
        // Objects with these tags must exist; otherwise FindWithTag returns null and the SetActive
        // calls below throw.
        conq10inp = GameObject.FindWithTag("conquerinput10");
        conq10but = GameObject.FindWithTag("conquerbutton10");
        input10.SetActive(false);
        conq10inp.SetActive(false);
        conq10but.SetActive(false);
        planettext10.SetActive(false);
        requirementlvl10.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            input10.SetActive(true);
            textdisplay10.SetActive(true);
            conq10inp.SetActive(true);
            conq10but.SetActive(true);
            planettext10.SetActive(true);
            requirementlvl10.SetActive(true);
            // Parenting makes the player move with the planet while inside the trigger.
            col.transform.parent = this.transform;

            // At 0 the text last written by numentered10 stays in place.
            if (AliensRequired > 0)
            {
                requirementlvl10.GetComponent<Text>().text = AliensRequired.ToString() + " Aliens required";
            }
        }
    }

    /// <summary>
    /// Reacts only to the player leaving, as on entry, and detaches it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player") { return; }
        input10.SetActive(false);
        textdisplay10.SetActive(false);
        conq10inp.SetActive(false);
        conq10but.SetActive(false);
        planettext10.SetActive(false);
        requirementlvl10.SetActive(false);
        // Cleared so the last result is not shown on the next visit.
        textdisplay10.GetComponent<Text>().text = "";
        col.transform.parent = null;
    }
}
