// Every test starts in a new, empty scene of the engine stand-in (one engine: the tests run one at a time).
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Host.echo = false;
        GamePlay.gp = null;
        // an unload of assets the last test left running (or asked for) would hold GamePlay's next frames
        typeof(ResourcesLoadUnload).GetField("asynchOperation_In_Action", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        typeof(ResourcesLoadUnload).GetField("requestCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
    }
}
