/*
 * Gives the attached renderer's material a main texture drawn at random from the assets
 * Resources.LoadAll finds under folderName.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable] public class
 TextureLoader : MonoBehaviour
{
	public int textureNumber; public string folderName;
	public TextureLoader()
	{
		this.folderName = " ";
	}
	public virtual void Start()
	{
		var loadedTextures = Resources.LoadAll(folderName);
		// Every loaded asset must be a Texture2D, or this cast throws.
		var chosenTexture = (Texture2D) loadedTextures[UnityEngine.Random.Range(0, loadedTextures.Length)];
		this.renderer.material.mainTexture = chosenTexture;
	}
	public virtual void Main()
	{
	}
}
