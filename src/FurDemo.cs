/*
 * A MonoBehaviour with two public methods, both of which do nothing.
 */
using UnityEngine;

public class FurDemo : MonoBehaviour
{

    public void HandlePhysics()
    {

    }

	public void HandleLOD()
	{

    }
}
