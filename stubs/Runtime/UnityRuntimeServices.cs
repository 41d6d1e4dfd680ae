// Stand-in for the UnityScript runtime's UnityRuntimeServices, which compiled scripts call to walk
// a collection.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }

		// Writes a changed value-type item back; the items walked here are objects, so nothing is written.
		public static void Update(IEnumerator enumerator, object newValue) { }
	}
}
