using System;

// Starts the named scene and turns each line of standard input into player input.
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Download");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Host.Do(line);
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
    }
}
