/*
 * Starts the game host, then runs typed lines, printing the HUD after each, until quit or input
 * ends.
 */
using System;

class Program
{
    static void Main()
    {
        GameHost.Start();
        Console.WriteLine(GameHost.Hud());
        string line;
        while ((line = Console.ReadLine()) != null && GameHost.Run(line))
        {
            Console.WriteLine(GameHost.Hud());
        }
    }
}
