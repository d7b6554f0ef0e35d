/*
 * Adds 50 score on each player entry while the cargo is under limitpowerparam.limit.
 */
using UnityEngine;

public class scoreadd : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player" && aliens.nbaliens < limitpowerparam.limit)
        {
            score.scorecount += 50;
        }
    }
}
