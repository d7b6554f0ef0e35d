/*
 * Shows the cargo over a fixed 100, so 50 aliens fill half the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarScript : MonoBehaviour
{
    public Image bar;
    void Update()
    {
        bar.fillAmount = aliens.nbaliens/100f;
    }
}
