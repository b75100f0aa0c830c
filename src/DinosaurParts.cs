using UnityEngine;

/// <summary>
/// Marks the root of a dinosaur's parts model.
/// </summary>
public class DinosaurParts : MonoBehaviour
{
}
