/*
 * Runs one combat zone around a sphere trigger. A layer 10 entry spawns one random wave of enemies
 * at the secondary spawn points and then retires the trigger. Each wave enemy is preceded by a
 * particle, given the waypoint circuit and a random body texture, and tracked. A once-per-second
 * check then reports a completed task when every tracked enemy is dead or destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class EnemiesArea : MonoBehaviour
{
    [Range(2, 10)] public int maxNewEnemies = 3;
    public Transform[] secondarySpawnPoints;
    public Enemy[] enemyPrefabs;
    public UnityStandardAssets.Utility.WaypointCircuit circuit;
    public List<ShootingBehaviour> enemiesInThisArea;
    public GameObject Particle;

    private bool startChecking;
    public float particleTime = 0.5f;

    void Start()
    {
        // If the inspector list is empty, it is filled from the ShootingBehaviour components found
        // in children.
        if (enemiesInThisArea.Count == 0)
        {
            transform.GetComponentsInChildren(enemiesInThisArea);
        }
        
        foreach (var enemy in enemiesInThisArea)
        {
            enemy.transform.SetParent(transform.parent);
        }

        InvokeRepeating("CheckDead", 1f, 1f);
    }

    void SpawnSecondaryEnemiesIfPreviousDead()
    {
        // The integer Random.Range excludes its upper bound, so with maxNewEnemies 3 the wave has
        // 2 or 3 enemies.
        var random = Random.Range(2, maxNewEnemies + 1);
        StartCoroutine(SpawnEnemies(random, particleTime));
        Debug.Log("Spawned enemies... " + random);
    }

    bool AllPreviousEnemiesDead()
    {
        foreach (var enemy in enemiesInThisArea)
        {
            // Destroyed enemies test false through Unity's object bool and are skipped, so they
            // count as dead.
            if (enemy)
            {
                if (enemy.AttackState != State.Dead)
                {
                    return false;
                }
            }
        }
        return true;
    }

    void CheckDead()
    {
        // startChecking stays false until the first wave enemy exists, so dead starting enemies
        // alone cannot complete the task.
        if (startChecking && AllPreviousEnemiesDead())
        {
             GameManager.Instance.TaskComplete();
            // Cancelling the repeat means TaskComplete is reported once.
            if(IsInvoking("CheckDead"))
            {
                CancelInvoke("CheckDead");
            }
        }
    }

    IEnumerator SpawnEnemies(int howMany, float particleTime)
    {
        for (var i = 0; i < howMany; ++i)
        {
            var pos = Random.Range(0, secondarySpawnPoints.Length);

            // The particle appears first, and the enemy spawns at the same point particleTime
            // seconds later.
            Instantiate(Particle, secondarySpawnPoints[pos].position, Quaternion.Euler(Vector3.left * 90f));

            yield return new WaitForSeconds(particleTime);

            var random = Random.Range(0, enemyPrefabs.Length);
            var newEnemy = Instantiate(enemyPrefabs[random].EnemyPrefab, secondarySpawnPoints[pos].position, Quaternion.identity);
            newEnemy.transform.SetParent(transform.parent);
            newEnemy.GetComponent<UnityStandardAssets.Utility.WaypointProgressTracker>().SetCircuit(circuit);

            MeshRenderer[] Renderer = newEnemy.GetComponentsInChildren<MeshRenderer>();
            SkinnedMeshRenderer[] SkinMesh = newEnemy.GetComponentsInChildren<SkinnedMeshRenderer>();

            // The texture comes from the same Enemy entry whose prefab was instantiated.
            Material mat = enemyPrefabs[random].Textures[Random.Range(0, enemyPrefabs[random].Textures.Length)];

            ChangeMaterial(Renderer, mat);
            ChangeMaterial(SkinMesh, mat);

            if (!startChecking)
            {
                startChecking = true;
            }
            // Adding the new enemy makes CheckDead wait for its death too.
            enemiesInThisArea.Add(newEnemy.GetComponent<ShootingBehaviour>());
        }
    }

    private void ChangeMaterial(MeshRenderer[] mesh, Material mat)
    {
        for (int i = 0; i < mesh.Length; i++)
        {
            for (int j = 0; j < mesh[i].materials.Length; j++)
            {
                // Only the first material with body in its name is retextured for each renderer;
                // break skips the rest.
                if (mesh[i].materials[j].name.Contains("body"))
                {
                    mesh[i].materials[j].mainTexture = mat.mainTexture;
                    break;
                }
            }
        }
    }

    private void ChangeMaterial(SkinnedMeshRenderer[] mesh, Material mat)
    {
        for (int i = 0; i < mesh.Length; i++)
        {
            for (int j = 0; j < mesh[i].materials.Length; j++)
            {
                if (mesh[i].materials[j].name.Contains("body"))
                {
                    mesh[i].materials[j].mainTexture = mat.mainTexture;
                    break;
                }
            }
        }
    }

    void OnTriggerEnter(Collider Col)
    {
        // The wave starts only once, because the minimap item is removed and the collider is
        // disabled right after.
        if (Col.gameObject.layer == 10)
        {
            SpawnSecondaryEnemiesIfPreviousDead();
            GetComponent<bl_MiniMapItem>().HideItem();
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            GetComponent<Collider>().enabled = false;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, GetComponent<SphereCollider>().radius);
    }

    /// <summary>
    /// Pairs an enemy prefab with materials whose main textures can go on its body.
    /// </summary>
    [System.Serializable]
    public struct Enemy
    {
        public GameObject EnemyPrefab;
        public Material[] Textures;
    }
}
