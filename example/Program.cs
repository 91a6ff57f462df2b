// Starts the game and reads the player's taps from standard input, one command a line, until quit.
using System;

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(scene.Run(line));
        }
    }
}
