// Placeholder: the scene builder comes with its issue.
public static class CardsScene
{
    public static void Register()
    {
    }
}
