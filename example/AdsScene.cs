// Placeholder: the scene builder comes with its issue.
public static class AdsScene
{
    public static void Register()
    {
    }
}
