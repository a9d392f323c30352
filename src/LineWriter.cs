/*
 * Every frame, copies the tail of three lists held by the BlindWalker component on the
 * Player-tagged object into the static text fields of the display classes. Start finds that object
 * once and reads its record, footnote and record2 properties through the dynamic runtime, coercing
 * each one to a UnityScript Array. Update then assigns the last sixteen record entries to Line1
 * through Line16, oldest first. It also gives the last footnote entry to Footnote and the last
 * record2 entry to Paragraph.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LineWriter : MonoBehaviour
{
    public GameObject player;
    
    public Array record;
    
    public Array footnote;
    
    public Array record2;
    
    public override void Start()
    {
        player = GameObject.FindWithTag("Player");
        record = AsArray(UnityRuntimeServices.GetProperty(player.GetComponent("BlindWalker"), "record"));
        footnote = AsArray(UnityRuntimeServices.GetProperty(player.GetComponent("BlindWalker"), "footnote"));
        record2 = AsArray(UnityRuntimeServices.GetProperty(player.GetComponent("BlindWalker"), "record2"));
    }
    
    public override void Update()
    {
        // The offsets count back from the end, so with record.length 20, Line1 reads index 4 and
        // Line16 reads index 19.
        Line1.text = AsString(record[record.length - 16]);
        Line2.text = AsString(record[record.length - 15]);
        Line3.text = AsString(record[record.length - 14]);
        Line4.text = AsString(record[record.length - 13]);
        Line5.text = AsString(record[record.length - 12]);
        Line6.text = AsString(record[record.length - 11]);
        Line7.text = AsString(record[record.length - 10]);
        Line8.text = AsString(record[record.length - 9]);
        Line9.text = AsString(record[record.length - 8]);
        Line10.text = AsString(record[record.length - 7]);
        Line11.text = AsString(record[record.length - 6]);
        Line12.text = AsString(record[record.length - 5]);
        Line13.text = AsString(record[record.length - 4]);
        Line14.text = AsString(record[record.length - 3]);
        Line15.text = AsString(record[record.length - 2]);
        Line16.text = AsString(record[record.length - 1]);
        Footnote.text = AsString(footnote[footnote.length - 1]);
        Paragraph.text = AsString(record2[record2.length - 1]);
    }
    
    /// <summary>
    /// Returns the value as it is when it is already an Array; otherwise the Boo runtime's Coerce
    /// converts it first.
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
    
    public LineWriter()
    {
        record = new Array();
        footnote = new Array();
        record2 = new Array();
    }
    
    public override void Main()
    {
    }
}
