using UnityEngine;



// Destroys its object after some real (unscaled) seconds: goes on while the game is paused (timeScale 0).
public class DestroyAfterRealTime : MonoBehaviour
{
    float destroy_RealTime = -1;   // < 0: not set yet


    public void Destroy_After_RealTime(float seconds)
    {
        destroy_RealTime = Time.realtimeSinceStartup + seconds;
    }


    void Update()
    {
        if (destroy_RealTime < 0)
            return;

        if (Time.realtimeSinceStartup >= destroy_RealTime)
            DestroyImmediate(gameObject);
    }
}
