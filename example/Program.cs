// Starts the game on the engine stand-in and reads commands from standard input, one a line
// (wait, click, hold, key, mouse, send, screen, show; see README.md).
using System;

public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        Console.Write(host.Start());
        string line;
        while ((line = Console.ReadLine()) != null) Console.Write(host.Run(line));
    }
}
