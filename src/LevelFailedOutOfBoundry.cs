/*
 * Reports a lost game with argument 0 when a layer 10 collider enters this trigger.
 */
using UnityEngine;

public class LevelFailedOutOfBoundry : MonoBehaviour
{
    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.layer == 10)
        {
            GameManager.Instance.GameLoose(0);
        }
    }
}
