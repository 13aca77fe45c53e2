using UnityEngine;
using Xunit;

public class Job01_BootTests : GameTest
{
    [Fact]
    public void Job01_GamePlay_Awake_runs_the_start_up_chain_until_the_scene_lacks_an_object()
    {
        GameObject cameraMain = new GameObject("camera. Main");
        cameraMain.AddComponent<Camera>();
        cameraMain.AddComponent<GamePlayAdditions>();
        GamePlay game = cameraMain.AddComponent<GamePlay>();

        Host.Step(5);

        Assert.Same(game, GamePlay.gp);
        Assert.Contains(Host.log, l => l.Contains("Not found:_Platformer. Camera in: camera. Main"));
    }
}
