/*
 * Splits an int bit mask into the members of a [Flags] enum type T, keeping each positive member
 * whose bits are all set in the mask; with members 1, 2 and 4, a mask of 5 yields the members 1
 * and 4.
 */
using System;
using System.Collections.Generic;

namespace Fresher.TinySiteWatcherSE.Tools
{
	internal class FlagsExtracter<T>
	{
		private readonly List<T> _flags = new List<T>();

		internal T[] Flags
		{
			get { return _flags.ToArray(); }
		}

		internal static T[] ExtractFlags(int flags)
		{
			return new FlagsExtracter<T>(flags).Flags;
		}

		internal FlagsExtracter(int flags)
		{
			var t = typeof(T);
			if (t.GetCustomAttributes(typeof(FlagsAttribute), false).Length == 0)
				throw new ArgumentException(string.Format("The type {0} is not an enum, or not a Flags enumeration", t.FullName));

			Array values = Enum.GetValues(typeof(T));
			var flagArray = (T[])values;
			var intArray = (int[])values;

			for (var i = 0; i < intArray.Length; i++)
			{
				// Members with value zero are skipped, so a zero-valued member never appears, even
				// for a mask of 0.
				if (intArray[i] > 0)
				{
					var r = intArray[i] & flags;
					if (r == intArray[i])
					{
						_flags.Add(flagArray[i]);
					}
				}
			}
		}
	}
}
