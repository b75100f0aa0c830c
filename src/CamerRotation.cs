using UnityEngine;

/// <summary>
/// Orbits the camera round target while the pointer drags and target shows; otherwise the camera
/// stays where the scene placed it.
/// </summary>
public class CamerRotation : MonoBehaviour
{
    public static CamerRotation Instance;
    public Transform target;
    public float speed = 0.3f;
    private Vector3 lastMousePosition;
    private Vector3 startPosition;
    private Quaternion startRotation;

    void Awake()
    {
        Instance = this;
        startPosition = transform.position;
        startRotation = transform.rotation;
    }

    void Update()
    {
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            transform.position = startPosition;
            transform.rotation = startRotation;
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
