// Placeholder: the scene builder comes with its issue.
public static class ARGameScene
{
    public static void Register()
    {
    }
}
