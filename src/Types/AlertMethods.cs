/*
 * Alert kinds as single bits, so a site can combine them; for example PlaySound | SendEmail is 9.
 */
using System;
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Flags]
	public enum AlertMethods
	{
		[EnumDescription("Play sound")]
		PlaySound = 1,

		[EnumDescription("Flash window")]
		FlashWindow = 2,

		[EnumDescription("Show popup")]
		ShowPopup = 4,

		[EnumDescription("Send e-mail")]
		SendEmail = 8
	}
}
