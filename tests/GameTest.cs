// Every test starts in a new, empty scene of the engine stand-in (one engine: the tests run one at a time).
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
    }
}
