/*
 * Each frame sets the object's rotation from the gyroscope attitude, which is enabled at start
 * with 0.05-second updates. The attitude is converted by negating x and y and then applying a
 * 90-degree turn about x.
 */
using UnityEngine;

public class TestCUI : MonoBehaviour
{
    const float slerpFactor = .5f;

    void Start()
    {
        Input.gyro.enabled = true;
        Input.gyro.updateInterval = 0.05f;
    }
    void Update()
    {
        if (Input.gyro.enabled) { transform.rotation = ConvertRotation(Input.gyro.attitude); }
    }

    Quaternion ConvertRotation(Quaternion q)
    {
        return Quaternion.Euler(90, 0, 0) * new Quaternion(-q.x, -q.y, q.z, q.w);
    }
}
