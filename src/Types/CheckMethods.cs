/*
 * The single check method, with its display text.
 */
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	public enum CheckMethods
	{
		[EnumDescription("Ping")]
		Ping
	}
}
