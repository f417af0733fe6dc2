/*
 * Checks that Logger writes an error with each exception in the inner chain as a type-name line
 * followed by its message. DeleteLogFile called straight afterwards leaves that entry in place.
 */
using System;
using System.IO;
using Fresher.TinySiteWatcherSE.Tools;
using Xunit;

namespace SiteWatch.Tests
{
	/// <summary>
	/// xUnit runs tests of one collection one at a time, so these tests and SettingsFileTests never
	/// share the log file concurrently.
	/// </summary>
	[Collection("Files beside the library")]
	public class LoggerTests : IDisposable
	{
		public void Dispose()
		{
			File.Delete(Logger.FileName);
		}

		[Fact]
		public void ErrorIsLoggedWithEveryInnerExceptionAndTheLogIsKept()
		{
			Logger.AddMessage("LoggerTests", new ApplicationException("outer problem", new InvalidOperationException("inner problem")));
			Logger.DeleteLogFile();

			var log = File.ReadAllText(Logger.FileName);
			Assert.Contains("Error caught in LoggerTests...", log);
			Assert.Contains(">> ApplicationException" + Environment.NewLine + "outer problem", log);
			Assert.Contains(">> InvalidOperationException" + Environment.NewLine + "inner problem", log);
		}
	}
}
