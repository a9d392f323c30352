/*
 * Each frame copies the static text, shared by every Title, and this instance's color onto the
 * attached GUIText.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable] public class
 Title : MonoBehaviour
{
	[NonSerialized] public static string text; public Color color;
	public Title()
	{
	}
	public virtual void Update()
	{
		this.guiText.text = text;
		this.guiText.material.color = color;
	}
	public virtual void Main()
	{
	}
}
