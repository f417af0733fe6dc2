using System.Text.RegularExpressions;

namespace Fresher.TinySiteWatcherSE.Tools
{
	internal static class ValidationHelpers
	{
		internal static bool IsValidEmailAddress(string email)
		{
			// The local part and every domain label must start with a letter, and the local part
			// allows at most one dot.
			const string pattern = @"^[a-z][a-z0-9+-]*([_][a-z0-9+-]+)*([.][a-z0-9+-]+([_][a-z0-9+-]+)*)?@[a-z][a-z0-9-]*(\.[a-z][a-z0-9-]*)+$";

			var match = Regex.Match(email.Trim(), pattern, RegexOptions.IgnoreCase);

			return match.Success;
		}
	}
}
