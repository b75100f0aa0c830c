using UnityEngine;

public class WallForce : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionStay(Collision col)
    {
        // Pushes along the local up axis plus a small fixed offset on each axis, every physics
        // step while the contact lasts.
        Vector3 dir = transform.up + new Vector3(0.1f,0.1f,0.1f);
        col.rigidbody.AddForce( dir * 125.0f );
    }
}
