// The start: plays Unity's part on the stand-in engine. Builds the scene named on the command line
// ("Men" when none is given), then runs the typed commands of standard input, one a line.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Runner.Start(args.Length > 0 ? args[0] : "Men");
        Runner.Run(Console.In);
    }
}
