using System;
using System.Text;

/// <summary>
/// dotnet run --project player [-- Test]: loads the Game scene (or the Test scene), shows it, then
/// takes one command a line from standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Host.Load(args.Length > 0 && args[0] == "Test" ? "Test" : "Game");
        Host.Show();
        string line;
        bool running = true;
        while (running && (line = Console.ReadLine()) != null)
        {
            try
            {
                running = Host.Run(line);
            }
            catch (Exception e) // as the engine does, a script's error is logged and play goes on
            {
                Console.WriteLine(e);
            }
        }
    }
}
