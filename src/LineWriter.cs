using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LineWriter : MonoBehaviour
{
    public GameObject player;
    
    public Array writer;
    
    public Array writer1;
    
    public Array writer2;
    
    public override void Start()
    {
        player = GameObject.FindWithTag("Player");
        // Keeps a reference to the walker's arrays, so later additions there show up here without
        // refetching.
        writer = AsArray(UnityRuntimeServices.GetProperty(player.GetComponent("BlindWalker"), "record"));
        writer1 = AsArray(UnityRuntimeServices.GetProperty(player.GetComponent("BlindWalker"), "footnote"));
        writer2 = AsArray(UnityRuntimeServices.GetProperty(player.GetComponent("BlindWalker"), "record2"));
    }
    
    public override void Update()
    {
        // Assumes record holds at least sixteen entries; with length 20, Line1 gets index 4 and
        // Line16 index 19.
        Line1.text = AsString(writer[writer.length - 16]);
        Line2.text = AsString(writer[writer.length - 15]);
        Line3.text = AsString(writer[writer.length - 14]);
        Line4.text = AsString(writer[writer.length - 13]);
        Line5.text = AsString(writer[writer.length - 12]);
        Line6.text = AsString(writer[writer.length - 11]);
        Line7.text = AsString(writer[writer.length - 10]);
        Line8.text = AsString(writer[writer.length - 9]);
        Line9.text = AsString(writer[writer.length - 8]);
        Line10.text = AsString(writer[writer.length - 7]);
        Line11.text = AsString(writer[writer.length - 6]);
        Line12.text = AsString(writer[writer.length - 5]);
        Line13.text = AsString(writer[writer.length - 4]);
        Line14.text = AsString(writer[writer.length - 3]);
        Line15.text = AsString(writer[writer.length - 2]);
        Line16.text = AsString(writer[writer.length - 1]);
        // Footnote and paragraph each need at least one entry, since only their last element is
        // shown.
        Footnote.text = AsString(writer1[writer1.length - 1]);
        Paragraph.text = AsString(writer2[writer2.length - 1]);
    }
    
    /// <summary>
    /// Dynamic property lookups return object, so values are coerced through the Boo runtime before
    /// casting.
    /// </summary>
    private static Array AsArray(object value)
    {
        if (!(value is Array))
        {
            value = RuntimeServices.Coerce(value, typeof(Array));
        }
        return (Array) value;
    }
    
    private static string AsString(object value)
    {
        if (!(value is string))
        {
            value = RuntimeServices.Coerce(value, typeof(string));
        }
        return (string) value;
    }
    
    /// <summary>
    /// Starts with empty arrays; Start replaces them, so Update assumes Start has already run.
    /// </summary>
    public LineWriter()
    {
        writer = new Array();
        writer1 = new Array();
        writer2 = new Array();
    }
    
    public override void Main()
    {
    }
}
