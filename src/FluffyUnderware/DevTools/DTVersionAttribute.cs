/*
 * Class attribute that holds one version string, set through its constructor.
 */
using System;

namespace FluffyUnderware.DevTools
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class DTVersionAttribute : Attribute
	{
		public readonly string Version;
		public DTVersionAttribute(string version)
		{
			Version = version;
		}
	}

}
