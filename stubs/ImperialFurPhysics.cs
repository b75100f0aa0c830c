// Stand-in for the Imperial Fur asset's physics component (not the real asset): it keeps the fur material
// it read from its renderer; UpdateMaterial() reads it again after the renderer's material changes.
using UnityEngine;

public class ImperialFurPhysics : MonoBehaviour
{
    private Material furMaterial;

    public Material FurMaterial
    {
        get { return furMaterial; }
    }

    private void Awake()
    {
        UpdateMaterial();
    }

    public void UpdateMaterial()
    {
        Renderer rend = GetComponent<Renderer>();
        furMaterial = rend != null ? rend.material : null;
    }
}
