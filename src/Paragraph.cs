using System;
using UnityEngine;

/// <summary>
/// Shows the newest paragraph set by LineWriter, refreshed every frame in this label's colour.
/// </summary>
[Serializable]
public class Paragraph : MonoBehaviour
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
