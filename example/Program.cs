// The start: the host's part that Unity's player does, and no more. It builds what the game's
// first scene holds of its code ("camera. Main" with its Camera, GamePlayAdditions and GamePlay, the
// class Unity calls first: GamePlay moves its own object as the camera), runs the frames given on the
// command line and prints the game's log.
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 300;

        GameObject cameraMain = new GameObject("camera. Main");
        cameraMain.AddComponent<Camera>();
        cameraMain.AddComponent<GamePlayAdditions>().gameIs_Lite_Version = true;   // the lite edition's scene: its lite limits are in force
        cameraMain.AddComponent<GamePlay>();

        Host.Step(frames);
        System.Console.WriteLine("Ran " + frames + " frames; the game logged " + Host.log.Count + " lines, " + Host.Errors().Count + " of them errors.");
    }
}
