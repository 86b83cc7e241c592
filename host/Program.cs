// The start: does the engine's part for the game's scripts. Loads 01.Intro and reads one command a
// line from standard input until end of input or the game quits.
using System;
using System.IO;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Host.Run(Console.In);
    }
}
