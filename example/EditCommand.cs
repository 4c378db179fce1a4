using System;

public static class EditCommand
{
    public static int Run(string levelFile, string[] clicks)
    {
        Console.WriteLine("edit: " + levelFile);
        return 0;
    }
}
