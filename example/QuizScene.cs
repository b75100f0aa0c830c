// Placeholder: the scene builder comes with its issue.
public static class QuizScene
{
    public static void Register()
    {
    }
}
