using UnityEngine;

public class GyroController : MonoBehaviour
{
    // The number of GyroControllers running; Move.Update reads it to choose the head rotation.
    public static int count = 0;

    void Start()
    {
        count++;
    }

    void OnDestroy()
    {
        count--;
    }
}
