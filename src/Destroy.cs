/*
 * Any layer 9 collider entering this trigger receives RecieveDamage with 500.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    private void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.layer == 9)
        {
            Col.SendMessage("RecieveDamage", 500f);
        }
    }
}
