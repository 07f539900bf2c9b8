// Stand-in for the car controller asset's camera (not rebuilt): it keeps the car that it follows
// and the camera mode asked for.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player) => playerCar = player;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public string cameraMode;

    public void Active(string mode) => cameraMode = mode;
}
