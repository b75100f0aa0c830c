using UnityEngine;

// Placeholder: the bag, picture book, gift box and AR placement part of the ARGame scene.
public static class ARGameBag
{
    public static void Build(Transform canvas)
    {
    }
}
