/*
 * Holds one watched site, its URL and per-site settings, and builds display text from them.
 * Validation adds a URL check to the rules from SiteSettings.
 */
using System;
using System.Xml.Serialization;
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Serializable]
	public class SettingsStandardSite
	{
		[XmlElement]
		public string Id;

		[XmlElement]
		public SiteSettings Settings;

		[XmlElement]
		public string Url = string.Empty;

		public SettingsStandardSite() { }

		public SettingsStandardSite(string id, string url, SiteSettings settings)
		{
			Id = id;
			Url = url;
			Settings = settings;
		}

		public string UrlShortName
		{
			get { return UrlHelpers.ExtractDomainNameFromURL(Url); }
		}

		public string SettingsDescription
		{
			get
			{
				return string.Format("{0} {1}", EnumDescriptionAttribute.GetEnumDescription(Settings.CheckMethod), EnumDescriptionAttribute.GetEnumDescription(Settings.Interval).ToLower());
			}
		}

		public override string ToString()
		{
			// {0} is the "~" separator, so the output reads "Id ~ Url ~ alert methods ~ check
			// method ~ interval".
			return string.Format("{1} {0} {2} {0} {3} {0} {4} {0} {5}",
                                  "~", Id, Url, EnumDescriptionAttribute.GetFlaggedEnumDescription<AlertMethods>(Settings.AlertMethod), EnumDescriptionAttribute.GetEnumDescription(Settings.CheckMethod), EnumDescriptionAttribute.GetEnumDescription(Settings.Interval));
		}

	  public static bool IsValid(SettingsStandardSite settings)
		{
			return GetValidationErrors(settings).Length == 0;
		}

		public static SiteSettingsValidatableControls[] GetValidationErrors(SettingsStandardSite settings)
		{
			var validationErrors = new System.Collections.Generic.List<SiteSettingsValidatableControls>();

			validationErrors.AddRange(SiteSettings.GetValidationErrors(settings.Settings));
			// RelativeOrAbsolute also accepts a relative string, so a bare host name with no
			// scheme passes this check.
			if (string.IsNullOrEmpty(settings.Url) || !Uri.IsWellFormedUriString(settings.Url, UriKind.RelativeOrAbsolute)) validationErrors.Add(SiteSettingsValidatableControls.Url);

			return validationErrors.ToArray();
		}
	}
}
