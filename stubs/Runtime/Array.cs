// Stand-in for the UnityScript runtime's Array: a growable list of any values.
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items;

		public Array(params object[] values) { items = new List<object>(values); }

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void Add(object value) { items.Add(value); }

		public void RemoveAt(int index) { items.RemoveAt(index); }

		// A typed array of the items, each converted to the element type.
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue(RuntimeServices.Coerce(items[i], type), i);
			return result;
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
