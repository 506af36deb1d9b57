using System;
using Com.Cyvotix.FlipTheBoard.Static;

/// <summary>
/// dotnet run --project example -- [--build BUILDTYPE] [--data FOLDER], then one command a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var build = BuildTypes.GooglePlayAndroid;
        var data = "data";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--build") build = (BuildTypes) Enum.Parse(typeof(BuildTypes), args[i + 1]);
            else if (args[i] == "--data") data = args[i + 1];
        }
        var host = new Host(build, data, true);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!host.Execute(line)) return;
        }
        host.Execute("quit");
    }
}
