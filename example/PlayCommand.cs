using System;

public static class PlayCommand
{
    public static int Run(string levelFile)
    {
        Console.WriteLine("play: " + levelFile);
        return 0;
    }
}
