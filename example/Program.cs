// The host: plays Unity's part for one scene and reads the commands of DESIGN.md from standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Host host = new Host(args.Length > 0 ? args[0] : Scenes.Empty);
        string line;
        while (!host.Stopped && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
        return 0;
    }
}
