using System;
using System.Reflection;

namespace Welrotix.Lib.Win32 {
	public static class GacUtil {
		/// <summary>
		/// True when the runtime loads the assembly of this full name from the global assembly cache;
		/// false when it loads from elsewhere or does not load.
		/// </summary>
		public static bool IsAssemblyInGAC(String fullAssemblyName) {
			try {
				return Assembly.ReflectionOnlyLoad(fullAssemblyName).GlobalAssemblyCache;
			}
			catch (Exception) {
				return false;
			}
		}
	}
}
