/*
 * Each frame, puts the static text (the sixteenth-newest record entry, set by LineWriter) into
 * guiText, tinted with color.
 */
using System;
using UnityEngine;

[Serializable]
public class Line1 : MonoBehaviour
{
    [NonSerialized]
    public static string text;
    
    public Color color ;
    
    public override void Update()
    {
        guiText.text = text;
        guiText.material.color = color;
    }
    
    public override void Main()
    {
    }
}
