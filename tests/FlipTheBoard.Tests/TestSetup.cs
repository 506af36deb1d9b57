using System;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in is global state: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Game")]
public class GameCollection
{
    /// <summary>
    /// The Android builds ping the bonus partner at every start: the tests send it to a closed port
    /// of this machine, unless a test points HTTP_PROXY at its own server.
    /// </summary>
    [ModuleInitializer]
    internal static void KeepRequestsOnThisMachine()
    {
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:9");
        Environment.SetEnvironmentVariable("http_proxy", null);
    }
}
