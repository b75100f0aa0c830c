/*
 * Component that only carries one public integer on its GameObject.
 */
using UnityEngine;

public class LongNum : MonoBehaviour
{
    public int Num;
}
