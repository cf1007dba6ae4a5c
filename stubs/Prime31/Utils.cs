// Stand-in for Prime31.Utils: logObject writes the object (or each item of a list) to the debug log.
using System.Collections;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable list = obj as IEnumerable;
			if (list == null || obj is string) { UnityEngine.Debug.Log(obj); return; }
			foreach (object o in list) UnityEngine.Debug.Log(o);
		}
	}
}
