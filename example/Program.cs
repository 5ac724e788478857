// The start: loads scene 0 as the engine would, then reads one command a line from standard
// input (see README.md); # starts a comment.
using System;

public static class Program
{
    public static void Main()
    {
        Scenes.Boot();
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}
