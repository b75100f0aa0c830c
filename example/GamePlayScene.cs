// Placeholder: the scene builder comes with its issue.
public static class GamePlayScene
{
    public static void Register()
    {
    }
}
