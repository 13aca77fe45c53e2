/*
 * Coroutines, run with StartCoroutine, that fade AudioSource volume linearly over a given number
 * of seconds; each frame t grows by deltaTime / seconds and is clamped to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class OneMono : BaseMono
{

    /// <summary>
    /// Time.deltaTime is scaled by Time.timeScale, so the fades pause while timeScale is 0.
    /// </summary>
    float Sound_Fade_DeltaTime()
    {
        float res = Time.deltaTime;

        return res;
    }





    public IEnumerator Sound_Fade_In_Coroutine(AudioSource a1, float seconds, float finalVolume = 1f)
    {
        a1.volume = 0;
        a1.Play();


        float t = 0f;
        while (t < 1f)
        {
            float deltaTime = Sound_Fade_DeltaTime();

            // Example: seconds = 2 at 50 frames per second adds 0.01 per frame, about 100 frames;
            // the clamp makes the last step land exactly on finalVolume.
            t = Mathf.Clamp01(t + deltaTime / seconds);
            a1.volume = t * finalVolume;


            yield return null;
        }
    }

    public IEnumerator Sound_Fade_Out_Coroutine(AudioSource a1, float seconds)
    {
        // A source that is not playing is left untouched, and the coroutine ends at once.
        if(a1.isPlaying == true)
        {
            // Var_1

            float v0 = a1.volume;

            // Fading

            float t = 0f;


            while (t < 1f)
            {
                float deltaTime = Sound_Fade_DeltaTime();

                t = Mathf.Clamp01(t + deltaTime / seconds);
                a1.volume = (1 - t) * v0;


                yield return null;
            }


            // Fading

            a1.Stop();
        }
    }

    public IEnumerator Sound_CrossFade_Coroutine(AudioSource a1, AudioSource a2, float seconds)
    {
        // Var_1

        float v0 = a1.volume;

        a2.Play();

        // Fading

        float t = 0f;


        while (t < 1f)
        {
            float deltaTime = Sound_Fade_DeltaTime();

            t = Mathf.Clamp01(t + deltaTime / seconds);
            a1.volume = (1 - t) * v0;
            // a2 ramps toward the starting volume of a1, not toward 1.
            a2.volume = t * v0;


            yield return null;
        }

        // Fading

        a1.Stop();
    }


}
