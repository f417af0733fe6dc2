/*
 * Saves settings to SettingsStandard.SettingsFilename and reads them back through Reload and
 * Instance, including the failure cases. Dispose deletes the settings file and log after each
 * test.
 */
using System;
using System.Drawing;
using System.IO;
using Fresher.TinySiteWatcherSE.Tools;
using Fresher.TinySiteWatcherSE.Types;
using Xunit;

namespace SiteWatch.Tests
{
	[Collection("Files beside the library")]
	public class SettingsFileTests : IDisposable
	{
		public void Dispose()
		{
			File.Delete(SettingsStandard.SettingsFilename);
			File.Delete(Logger.FileName);
		}

		[Fact]
		public void SavedSettingsAreReadBack()
		{
			var settings = SettingsStandard.CreateDefaults();
			settings.Sites = new[] { new SettingsStandardSite("1", "http://example.com", new SiteSettings()) };
			settings.SmtpSettings = new SmtpSettings("smtp.example.com", "watcher", "secret");
			settings.MainFormSettings = new FormSettings(new Size(640, 480), new Point(20, 30));
			settings.ColourScheme = "#102030";
			settings.Save();

			// Reload replaces Instance from the file, so every value below has been written and
			// read back.
			SettingsStandard.Reload();
			var loaded = SettingsStandard.Instance;

			Assert.True(SettingsStandard.AreAnySitesDefined());
			Assert.Equal(settings.Sites[0].ToString(), loaded.Sites[0].ToString());
			Assert.Equal("smtp.example.com", loaded.SmtpSettings.SmtpServer);
			Assert.Equal("watcher", loaded.SmtpSettings.SmtpUser);
			// The password goes through the file encrypted and still decrypts to the original.
			Assert.Equal("secret", loaded.SmtpSettings.DecryptedPassword);
			Assert.Equal(new Size(640, 480), loaded.MainFormSettings.FormSize);
			Assert.Equal(new Point(20, 30), loaded.MainFormSettings.FormLocation);
			// OutputFormSettings is never set here, yet it loads with location (310, 10).
			Assert.Equal(new Point(310, 10), loaded.OutputFormSettings.FormLocation);
			// "#102030" is read as red 0x10, green 0x20 and blue 0x30.
			Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), loaded.ColourSchemeAsColor.ToArgb());
		}

		[Fact]
		public void CorruptOrInvalidSettingsFileIsRefusedAndLogged()
		{
			File.WriteAllText(SettingsStandard.SettingsFilename, "<SettingsStandard><Sites>");
			// Truncated XML makes Reload throw a plain Exception, and the log names
			// SettingsStandard.LoadSettings.
			Assert.Equal("Corrupt settings", Assert.Throws<Exception>(() => SettingsStandard.Reload()).Message);
			Assert.Contains("Error caught in SettingsStandard.LoadSettings", File.ReadAllText(Logger.FileName));

			var settings = SettingsStandard.CreateDefaults();
			settings.Defaults.AlertSoundFile = "missing.wav";
			settings.Save();
			// Well-formed settings that fail validation are refused with the same message, logged
			// as "Invalid settings".
			Assert.Equal("Corrupt settings", Assert.Throws<Exception>(() => SettingsStandard.Reload()).Message);
			Assert.Contains("Invalid settings", File.ReadAllText(Logger.FileName));
		}

		[Fact]
		public void NoSettingsFileGivesNoInstance()
		{
			File.Delete(SettingsStandard.SettingsFilename);
			SettingsStandard.Reload();

			// With no file, Instance stays null rather than falling back to defaults.
			Assert.Null(SettingsStandard.Instance);
			Assert.False(SettingsStandard.AreAnySitesDefined());
		}
	}
}
