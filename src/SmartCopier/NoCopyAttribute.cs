/*
 * Defines an attribute with no members, usable as a plain marker.
 */
using System;

namespace SmartCopier
{
	public class NoCopyAttribute : Attribute
	{
		public NoCopyAttribute()
		{
		}
	}
}
