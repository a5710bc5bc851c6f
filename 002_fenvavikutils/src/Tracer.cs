/*
 * Tracer levels rise from None at 0 to Verbose at 6, and tracer types run from Normal at 0 to
 * Special3 at 7.
 */
using System;

namespace fenvavik.utils
{
	public enum TracerLevel
	{
		None = 0,
		Exception = 1,
		Error = 2,
		Warning = 3,
		Detail = 4,
		SuperDetail = 5,
		Verbose = 6
	}

	public enum TracerType
	{
		Normal = 0,
		Error = 1,
		Warning = 2,
		Initialization = 3,
		Finalization = 4,
		Special1 = 5,
		Special2 = 6,
		Special3 = 7
	}
}
