// Stand-in for the iTween tweening library. It is not iTween: it holds the three calls that
// TextAnimation makes, as linear tweens of an object's position and of its renderer's material
// alpha. Each tween is a behaviour on the object, so the frame loop runs it; a tween that starts
// while another of its kind runs on the object stops that one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private bool moves;
	private float begin;
	private float length;
	private Vector3 from;
	private Vector3 to;
	private float fromAlpha;
	private float toAlpha;
	private string onComplete;
	private bool running;
	private bool done;

	public static void FadeFrom(GameObject target, float alpha, float time)
	{
		Material material = ((Renderer) target.GetComponent(typeof(Renderer))).material;
		Add(target, false, 0, time).toAlpha = material.color.a;
		material.color.a = alpha;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, true, 0, time).to = position;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, true, Convert.ToSingle(args["delay"] ?? 0), Convert.ToSingle(args["time"])).to = (Vector3) args["position"];
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, false, Convert.ToSingle(args["delay"] ?? 0), Convert.ToSingle(args["time"]));
		tween.toAlpha = Convert.ToSingle(args["alpha"]);
		tween.onComplete = (string) args["onComplete"];
	}

	private static iTween Add(GameObject target, bool moves, float delay, float time)
	{
		iTween tween = (iTween) target.AddComponent(typeof(iTween));
		tween.moves = moves;
		tween.begin = Time.time + delay;
		tween.length = time;
		return tween;
	}

	public override void Update()
	{
		if (done || Time.time < begin)
		{
			return;
		}

		if (!running)
		{
			running = true;
			foreach (iTween other in gameObject.components.OfType<iTween>().Where(t => t != this && t.moves == moves && t.running))
			{
				other.done = true;
			}

			from = transform.position;
			fromAlpha = moves ? 0 : renderer.material.color.a;
		}

		float t = length > 0 ? Math.Min(1, (Time.time - begin) / length) : 1;
		if (moves)
		{
			transform.position = from + (to - from) * t;
		}
		else
		{
			renderer.material.color.a = fromAlpha + (toAlpha - fromAlpha) * t;
		}

		if (t >= 1)
		{
			done = true;
			if (onComplete != null)
			{
				gameObject.SendMessage(onComplete);
			}
		}
	}
}
