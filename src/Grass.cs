using UnityEngine;

public class Grass : MonoBehaviour
{
	public Material[] mats;

	private Renderer render;
	private int matIndex;

    // Start is called before the first frame update
    void Start()
    {
        render = gameObject.GetComponent<Renderer>();
	}

    // Update is called once per frame
    void Update()
    {
        if ( Input.GetKeyDown("space") )
		{
			// Alternates between 0 and 1, so only the first two materials are used; mats needs at
			// least two entries.
			matIndex = 1 - matIndex;
			render.material = mats[matIndex];
		}
    }
}
