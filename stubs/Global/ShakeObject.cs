// Stand-in for the ShakeObject camera script: shakes its transform around where it was for a while.
using UnityEngine;

public class ShakeObject : MonoBehaviour
{
    float amount;
    float timeLeft;
    Vector3 restPosition;
    bool shaking;

    public void ShakeCamera(float amount, float time)
    {
        if (!shaking) restPosition = transform.localPosition;
        this.amount = amount;
        timeLeft = time;
        shaking = true;
    }

    void Update()
    {
        if (!shaking) return;
        timeLeft -= Time.deltaTime;
        if (timeLeft > 0)
        {
            // Each axis within amount / sqrt(3), so the offset is never longer than amount.
            float a = amount / 1.7320508f;
            transform.localPosition = new Vector3(restPosition.x + Random.Range(-a, a),
                restPosition.y + Random.Range(-a, a), restPosition.z + Random.Range(-a, a));
        }
        else
        {
            transform.localPosition = restPosition;
            shaking = false;
        }
    }
}
