using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable] public class
 TextAnimation : MonoBehaviour
{
	/// <summary>
	/// Starting ranges are in world units. Time values are in seconds.
	/// </summary>
	public float fadeInTime; public float fadeInY; public float fadeInRandomX; public float fadeInRandomZ; public float fadeOutDelay; public float fadeOutTime; public float minStartingX; public float maxStartingX; public float minStartingY; public float maxStartingY; public float minStartingZ; public float maxStartingZ; public UnityEngine.GameObject fromLocation; public UnityEngine.GameObject toLocation;
	public TextAnimation()
	{
		// minStartingY equals maxStartingY, so every instance starts at y = 70.
		this.fadeInTime = 1.5f; this.fadeInY = 10f; this.fadeInRandomX = 10f; this.fadeInRandomZ = 10f; this.fadeOutDelay = 1.5f; this.fadeOutTime = 3f; this.minStartingX = 30f; this.maxStartingX = 60f; this.minStartingY = 70f; this.maxStartingY = 70f; this.minStartingZ = 40f; this.maxStartingZ = 50f;
	}
	public virtual void Start()
	{
		// The float overload of Random.Range includes both bounds.
		this.transform.position = new Vector3(UnityEngine.Random.Range(this.minStartingX, this.maxStartingX), UnityEngine.Random.Range(this.minStartingY, this.maxStartingY), UnityEngine.Random.Range(this.minStartingZ, this.maxStartingZ));
		iTween.FadeFrom(this.gameObject, 0, this.fadeInTime);
		// The target is computed from the position set at Start. The move runs over fadeInTime, so
		// fade and descent finish together, ending about 10 units lower.
		iTween.MoveTo(this.gameObject, new Vector3(this.gameObject.transform.position.x + UnityEngine.Random.Range(-(fadeInRandomX), fadeInRandomX), this.gameObject.transform.position.y - fadeInY, this.gameObject.transform.position.z + UnityEngine.Random.Range(-(fadeInRandomZ), fadeInRandomZ)), this.fadeInTime);
		// Because the delay equals fadeInTime, the fade-out begins as the fade-in ends. onComplete
		// sends the "destroy" message to this object once alpha reaches 0.
		iTween.FadeTo(this.gameObject, new Boo.Lang.Hash() { {
				"alpha", 0
			}, {
				"time",
				fadeOutTime
			}, {
				"onComplete",
				"destroy"
			}, {
				"delay",
				fadeOutDelay
			} });
		// This target is also computed from the Start position, since no tween has moved the
		// object yet. Its end point is about 10 units above the start, mirrored in x and z. It waits
		// for the fade-out delay too, so the descent finishes before the rise begins.
		iTween.MoveTo(this.gameObject, new Boo.Lang.Hash() { { "position", new Vector3(this.gameObject.transform.position.x - UnityEngine.Random.Range(-(fadeInRandomX), fadeInRandomX), this.gameObject.transform.position.y + fadeInY, this.gameObject.transform.position.z - UnityEngine.Random.Range(-(fadeInRandomZ), fadeInRandomZ)) }, { "time", this.fadeOutTime }, { "delay", fadeOutDelay } });
	}
	public virtual void Main()
	{
	}
}
