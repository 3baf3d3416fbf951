// Replacement for UnityScript's Array (UnityScript.Lang.Array), the list of objects that the scripts use.
using System.Collections.Generic;

namespace UnityScript.Lang {

	public class Array {
		readonly List<object> items = new List<object>();

		public int length => items.Count;
		public object this[int index] => items[index];

		public void Add(object item) { items.Add(item); }
		public void Clear() { items.Clear(); }
	}
}
