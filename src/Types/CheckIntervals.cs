/*
 * The single check interval, with its display text.
 */
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	public enum CheckIntervals
	{
		[EnumDescription("Every 15 minutes")]
		QuarterHour
	}
}
