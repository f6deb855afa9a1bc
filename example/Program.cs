// Placeholder until the example's issue: see README.md.
public static class Program
{
    public static void Main()
    {
    }
}
