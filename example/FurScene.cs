// Placeholder: the scene builder comes with its issue.
public static class FurScene
{
    public static void Register()
    {
    }
}
