/*
 * Component that only carries one public string on its GameObject.
 */
using UnityEngine;

public class Harddate : MonoBehaviour
{
    public string text;
}
