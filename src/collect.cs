/*
 * On player contact below limitpowerparam.limit, adds 10 aliens and removes itself, so 95 becomes
 * 105.
 */
using UnityEngine;

public class collect : MonoBehaviour
{
    public static int limit = 100;

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player"&& aliens.nbaliens < limitpowerparam.limit)
        {
            aliens.nbaliens += 10;
            Destroy(gameObject);
        }
    }   
}
