using UnityEngine;

public class HealthPack : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent Event;

    bool used;
    void OnTriggerEnter(Collider Col)
    {
        // used latches after the first layer 10 entry, so Event fires at most once.
        if(Col.gameObject.layer == 10 && !used)
        {
            used = true;
            Event.Invoke();
        }
    }
}
