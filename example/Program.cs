using System;
using UnityEngine;

/// <summary>
/// The host: does Unity's part for the game's scripts. `play <level file>` plays a level with the game's
/// bot; `edit <level file> <clicks...>` opens the level editor window on a level file and delivers clicks.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length >= 2 && args[0] == "play")
        {
            return PlayCommand.Run(args[1]);
        }
        if (args.Length >= 2 && args[0] == "edit")
        {
            return EditCommand.Run(args[1], args[2..]);
        }
        Console.WriteLine("usage: play <level file> | edit <level file> <clicks...>");
        return 2;
    }
}
