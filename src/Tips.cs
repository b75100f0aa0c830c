using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{
	public Text[] 		tip;
	public Material[] 	mat;
	public Renderer 	torus;

	public ImperialFurPhysics wind;

	private int currTip;

    // Start is called before the first frame update
    void Start()
    {
		currTip = 0;
		ShowTip(currTip);
	}

    // Update is called once per frame
    void Update()
    {
        if ( Input.GetKeyDown("space") )
		{
			currTip++;
			ShowTip(currTip);
		}
    }

	void ShowTip( int index ) 
	{
		// Indices past the last tip are ignored, so further presses keep the final tip shown.
		if ( index >= tip.Length )
		{
			return;
		}
		
		// hide all tips
		for ( int i = 0; i < tip.Length; ++i )
		{
			tip[i].gameObject.SetActive( false);
		}
		
		// show current tip
		tip[index].gameObject.SetActive( true);
		
		// show demo
		torus.material = mat[index];
		wind.UpdateMaterial();
	}
}
