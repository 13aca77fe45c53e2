/*
 * Applies the chosen color to the material of a GUIText on the same object, at Awake and again
 * whenever Color_Update is called.
 */
using System;
using UnityEngine;


[Serializable]
public class GUIText_Color : MonoBehaviour
{
    public Color color = Color.black;

    public void Color_Update()
    {
        // Uses Unity's object-to-bool comparison, so an object without a GUIText is left
        // unchanged.
        if (gameObject.GetComponent<GUIText>() == true)
        {
            gameObject.GetComponent<GUIText>().material.color = color;
        }
    }

    void Awake ()
    {
        Color_Update();
    }

}
