/*
 * Each frame, puts the static text (the latest footnote entry, set by LineWriter) into guiText and
 * tints it with color.
 */
using System;
using UnityEngine;

[Serializable]
public class Footnote : MonoBehaviour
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
