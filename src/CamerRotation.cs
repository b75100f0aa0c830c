using UnityEngine;

/// <summary>
/// Orbits the camera round target while the pointer drags.
/// </summary>
public class CamerRotation : MonoBehaviour
{
    public static CamerRotation Instance;
    public Transform target;
    public float speed = 0.3f;
    private Vector3 lastMousePosition;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (target == null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            lastMousePosition = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            // Horizontal drag turns round the vertical axis, e.g. 100 pixels give 30 degrees.
            float dx = Input.mousePosition.x - lastMousePosition.x;
            lastMousePosition = Input.mousePosition;
            transform.RotateAround(target.position, Vector3.up, dx * speed);
            transform.LookAt(target);
        }
    }
}
