/*
 * Destroys its own GameObject time seconds (default 5) after Start.
 */
using UnityEngine;

public class DestroyItself : MonoBehaviour
{
    public float time = 5f;

    void Start()
    {
        Destroy(this.gameObject, time);
    }
}
