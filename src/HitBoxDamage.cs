/*
 * Turns a trigger contact with an object on layer LayerNumber into one hit: it consumes the shared
 * Manager attack flag, sets the parent PlayerController's target, deals damage or fires the
 * special event, then plays the particle and its sound.
 */
using UnityEngine;
using UnityEngine.Events;

public class HitBoxDamage : MonoBehaviour
{

    [HideInInspector]
    public bool Attack;
    [HideInInspector]
    public bool IsSpecial;

    public ColliderType Type;

    [HideInInspector]
    public UnityEvent TriggerEnter;
    public float DamageAmount;
    public int LayerNumber;
    public GameObject Particle;
    PlayerController Control;
    void Awake()
    {
        Control = GetComponentInParent<PlayerController>();

    }
    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.layer == LayerNumber && Manager.Instance.attack)
        {
            // Clearing the shared flag at once lets only one contact count per attack.
            Manager.Instance.attack = false;
            Control.Target = Col.gameObject;
            // Special hits skip GiveDamage and leave the effect to the event's listeners.
            if (IsSpecial)
            {
                TriggerEnter.Invoke();
            }
            else
            {
                Control.GiveDamage(DamageAmount);
            }
            Particle.SetActive(true);
            Particle.GetComponent<ParticleSystem>().Play();
            if (Particle.GetComponent<AudioSource>())
            {
                Particle.GetComponent<AudioSource>().PlayOneShot(Particle.GetComponent<AudioSource>().clip);
            }

        }
    }
}
