using UnityEngine;

/// <summary>
/// An enemy. While alive it shoots the active Player-tagged object in Range, FireRate shots a
/// second, and it dies when RecieveDamage takes its health to zero.
/// </summary>
public class ShootingBehaviour : MonoBehaviour
{
    public State AttackState = State.Patrol;
    public float Health = 100f;
    public float Range = 30f;
    public float FireRate = 1f;
    public float Damage = 5f;
    // Seconds a dead enemy stays before it is removed.
    public float CorpseTime = 3f;

    private float nextFireTime;

    void Update()
    {
        if (AttackState == State.Dead)
            return;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player && Vector3.Distance(player.transform.position, transform.position) <= Range)
        {
            AttackState = State.Attack;
            transform.LookAt(player.transform.position);
            if (Time.time >= nextFireTime)
            {
                nextFireTime = Time.time + 1f / FireRate;
                HealthManager.instance.ReducePlayerHealth(Damage);
            }
        }
        else
        {
            AttackState = State.Patrol;
        }
    }

    public void RecieveDamage(float damage)
    {
        if (AttackState == State.Dead)
            return;
        Health -= damage;
        if (Health <= 0f)
        {
            AttackState = State.Dead;
            Debug.Log(name + " died");
            Destroy(gameObject, CorpseTime);
        }
    }
}
