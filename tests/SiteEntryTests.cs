/*
 * Checks how a site entry prints itself and validates its URL.
 */
using Fresher.TinySiteWatcherSE.Types;
using Xunit;

namespace SiteWatch.Tests
{
	public class SiteEntryTests
	{
		[Fact]
		public void SiteEntryPrintsItsSettingsWithEnumDescriptions()
		{
			var site = new SettingsStandardSite("1", "http://www.example.com/news", new SiteSettings());

			// The parts are id, URL, alert descriptions, check method and interval, joined by " ~
			// "; default settings alert by sound, window flash and popup.
			Assert.Equal("1 ~ http://www.example.com/news ~ Play sound, Flash window, Show popup ~ Ping ~ Every 15 minutes", site.ToString());
			Assert.Equal("Ping every 15 minutes", site.SettingsDescription);
			// The short name is the host, www included.
			Assert.Equal("www.example.com", site.UrlShortName);
			Assert.Empty(SettingsStandardSite.GetValidationErrors(site));
		}

		[Fact]
		public void MalformedUrlIsListedAsAnError()
		{
			// A space in the host makes Url the only error.
			var site = new SettingsStandardSite("2", "http://exa mple.com", new SiteSettings());

			Assert.Equal(new[] { SiteSettingsValidatableControls.Url }, SettingsStandardSite.GetValidationErrors(site));
			Assert.False(SettingsStandardSite.IsValid(site));
		}
	}
}
