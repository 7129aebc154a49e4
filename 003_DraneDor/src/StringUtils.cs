using System;
using System.Runtime.InteropServices;

namespace DraneDor
{
	public class StringUtils
	{
		/// <summary>
		/// Releases a COM object. Anything else, null included, is left to the garbage collector.
		/// </summary>
		public static void CleanupObject2(object o)
		{
			if (o != null && Marshal.IsComObject(o)) {
				Marshal.ReleaseComObject(o);
			}
		}
	}
}
