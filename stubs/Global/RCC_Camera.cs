// Stand-in for Realistic Car Controller's RCC_Camera: keeps the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject car)
    {
        playerCar = car;
    }
}
