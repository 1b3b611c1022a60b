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
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
