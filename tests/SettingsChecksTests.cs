/*
 * Exercises SettingsStandard's SMTP and validation checks on in-memory settings; nothing is saved.
 */
using Fresher.TinySiteWatcherSE.Types;
using Xunit;

namespace SiteWatch.Tests
{
	public class SettingsChecksTests
	{
		[Fact]
		public void SmtpSettingsAreMissingOnlyWhenASiteAlertsByEmailWithoutServerOrUser()
		{
			var settings = SettingsStandard.CreateDefaults();
			settings.Sites = new[] { new SettingsStandardSite("1", "http://example.com", new SiteSettings()) };
			// The default site settings do not include SendEmail, so no SMTP details are needed.
			Assert.False(SettingsStandard.AreSmtpSettingsMissing(settings));

			settings.Sites[0].Settings.AlertMethod |= AlertMethods.SendEmail;
			// One site alerting by e-mail is enough to make the defaults' SMTP details count as
			// missing.
			Assert.True(SettingsStandard.AreSmtpSettingsMissing(settings));

			settings.SmtpSettings = new SmtpSettings("smtp.example.com", string.Empty, string.Empty);
			// A server alone is still missing, because the user is empty.
			Assert.True(SettingsStandard.AreSmtpSettingsMissing(settings));

			settings.SmtpSettings.SmtpUser = "watcher";
			// Server plus user suffice; the empty password plays no part.
			Assert.False(SettingsStandard.AreSmtpSettingsMissing(settings));
		}

		[Fact]
		public void DefaultsNeedTheirSoundFileAndAGoodEmailAddress()
		{
			var settings = SettingsStandard.CreateDefaults();
			Assert.True(SettingsStandard.IsValid(settings));
			Assert.Empty(SettingsStandard.GetValidationErrors(settings));

			settings.Defaults.AlertSoundFile = "missing.wav";
			Assert.False(SettingsStandard.IsValid(settings));
			// A sound file that does not exist yields exactly one error, SoundFile.
			Assert.Equal(new[] { SiteSettingsValidatableControls.SoundFile }, SettingsStandard.GetValidationErrors(settings));

			// An empty sound file passes, while a malformed address yields only EmailAddress.
			settings.Defaults = new SiteSettings(CheckIntervals.QuarterHour, AlertMethods.SendEmail, string.Empty, CheckMethods.Ping, "not an address");
			Assert.False(SettingsStandard.IsValid(settings));
			Assert.Equal(new[] { SiteSettingsValidatableControls.EmailAddress }, SettingsStandard.GetValidationErrors(settings));

			settings.Defaults.Email = "watcher@example.com";
			Assert.True(SettingsStandard.IsValid(settings));
			// Plus signs, hyphens and subdomains are accepted, but a pipe character is rejected.
			settings.Defaults.Email = "jane-doe+alerts@mail.my-site.example.com";
			Assert.True(SettingsStandard.IsValid(settings));
			settings.Defaults.Email = "jane|doe@example.com";
			Assert.False(SettingsStandard.IsValid(settings));
		}

		[Fact]
		public void SmtpPasswordIsStoredEncryptedAndServerAndUserGoTogether()
		{
			var settings = SettingsStandard.CreateDefaults();
			settings.SmtpSettings = new SmtpSettings("smtp.example.com", "watcher", "secret");

			// SmtpPassword holds the encrypted form; DecryptedPassword returns the plain text.
			Assert.NotEqual("secret", settings.SmtpSettings.SmtpPassword);
			Assert.Equal("secret", settings.SmtpSettings.DecryptedPassword);
			settings.SmtpSettings.SmtpPassword = string.Empty;
			Assert.Equal(string.Empty, settings.SmtpSettings.DecryptedPassword);
			Assert.True(SettingsStandard.IsValid(settings));

			settings.SmtpSettings.SmtpUser = string.Empty;
			// Server and user must be both set or both empty: server without user fails, and
			// neither passes again.
			Assert.False(SettingsStandard.IsValid(settings));

			settings.SmtpSettings.SmtpServer = string.Empty;
			Assert.True(SettingsStandard.IsValid(settings));
		}
	}
}
