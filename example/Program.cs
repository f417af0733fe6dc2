/*
 * Turns command-line arguments into a saved settings file, reloads it and prints each site with
 * its validation result. The first argument containing "@" becomes the alert address, and every
 * other argument becomes a site URL. Each site starts from a copy of the defaults and gains e-mail
 * alerting when an address was given. Values printed after Reload come from the file as read back.
 * The log file is then deleted.
 */
using System;
using System.Collections.Generic;
using Fresher.TinySiteWatcherSE.Tools;
using Fresher.TinySiteWatcherSE.Types;

namespace SiteWatch.Example
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("Usage: mono SiteWatch.Example.exe URL [URL ...] [alert e-mail address]");
				return;
			}

			var settings = SettingsStandard.CreateDefaults();
			var email = Array.Find(args, arg => arg.Contains("@"));
			var defaults = settings.Defaults;
			var sites = new List<SettingsStandardSite>();
			foreach (var url in Array.FindAll(args, arg => !arg.Contains("@")))
			{
				// A new SiteSettings is built per site, so adding SendEmail below leaves
				// settings.Defaults unchanged.
				var siteSettings = new SiteSettings(defaults.Interval, defaults.AlertMethod, defaults.AlertSoundFile, defaults.CheckMethod, defaults.Email);
				if (email != null)
				{
					siteSettings.AlertMethod |= AlertMethods.SendEmail;
					siteSettings.Email = email;
				}
				// Ids run "1", "2", … in argument order.
				sites.Add(new SettingsStandardSite((sites.Count + 1).ToString(), url, siteSettings));
			}
			settings.Sites = sites.ToArray();
			settings.Save();

			SettingsStandard.Reload();
			var loaded = SettingsStandard.Instance;
			Console.WriteLine("Settings file: {0}", SettingsStandard.SettingsFilename);
			foreach (var site in loaded.Sites)
			{
				var errors = SettingsStandardSite.GetValidationErrors(site);
				Console.WriteLine(site);
				// A URL that fails validation prints "?" instead of its short name.
				Console.WriteLine("  {0}: {1}", Array.IndexOf(errors, SiteSettingsValidatableControls.Url) < 0 ? site.UrlShortName : "?", site.SettingsDescription);
				Console.WriteLine("  Validation errors: {0}", string.Join(", ", errors));
			}
			Console.WriteLine("AreAnySitesDefined: {0}", SettingsStandard.AreAnySitesDefined());
			Console.WriteLine("AreSmtpSettingsMissing: {0}", SettingsStandard.AreSmtpSettingsMissing(loaded));

			Logger.DeleteLogFile();
		}
	}
}
