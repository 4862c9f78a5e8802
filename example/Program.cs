using System;
using UnityEngine;

/// <summary>
/// The start: builds the title scene, runs one frame, shows it, then takes one command a line
/// from standard input until its end.
/// </summary>
public static class Program
{
    public static void Main()
    {
        TitleScene.Build();
        Host.Step();
        Commands.Show();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        Host.Reset();
    }
}
