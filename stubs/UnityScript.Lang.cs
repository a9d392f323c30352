// Stand-in for UnityScript's runtime library (UnityScript.Lang). It is not UnityScript: it holds
// only the members that the game's scripts use, done with plain .NET.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
		}

		public void Push(object item)
		{
			items.Add(item);
		}

		public void Add(object item)
		{
			items.Add(item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
	}

	public static class UnityRuntimeServices
	{
		// "length" of a string or an array; otherwise the public field or property of that name.
		public static object GetProperty(object target, string name)
		{
			if (name == "length" && target is string)
			{
				return ((string) target).Length;
			}

			if (name == "length" && target is System.Array)
			{
				return ((System.Array) target).Length;
			}

			System.Reflection.FieldInfo field = target.GetType().GetField(name);
			if (field != null)
			{
				return field.GetValue(target);
			}

			return target.GetType().GetProperty(name).GetValue(target);
		}
	}
}
