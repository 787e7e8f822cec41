using UnityEngine;

public class HealthPack : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent Event;

    bool tmp;
    void OnTriggerEnter(Collider Col)
    {
        // tmp latches after the first layer 10 entry, so Event fires at most once.
        if(Col.gameObject.layer == 10 && !tmp)
        {
            tmp = true;
            Event.Invoke();
        }
    }
}
