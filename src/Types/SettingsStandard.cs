/*
 * Holds all saved settings as one lazily loaded instance that is read from and written to an XML
 * file beside the executing assembly. Instance loads on first use; Reload discards and rereads;
 * Save serializes, pretty-prints and writes the current object. Loading accepts a file only when
 * IsValid passes for its default site settings and SMTP settings; otherwise it logs and throws.
 * When no file exists, nothing is loaded and Instance stays null, so callers such as
 * AreAnySitesDefined handle null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Serializable]
	public class SettingsStandard
	{
		public static readonly Color DefaultColour = ColorTranslator.FromHtml("#93CBFF");

		public const string ThisVersion = "1.0";
		public const int DefaultTimeout = 5000;

	  /// <summary>
	  /// Null until a file loads successfully; every access to Instance retries the load while it
	  /// stays null.
	  /// </summary>
	  private static SettingsStandard _instance;
		private Color _colourScheme;

		[XmlElement]
		public SiteSettings Defaults;

		[XmlAttribute("version")]
	  public string SettingsVersion;

		[XmlElement("MainFormSettings")]
		public FormSettings MainFormSettings;
		
		[XmlElement("OutputFormSettings")]
		public FormSettings OutputFormSettings;
		
		[XmlElement("EmailQueueFormSettings")]
		public FormSettings EmailQueueFormSettings;

		[XmlElement("RestoreWindowsOnStart")]
		public bool RestoreWindowsOnStart;
    
    [XmlArray("Sites"), XmlArrayItem("Site")]
		public SettingsStandardSite[] Sites;

		[XmlElement("SMTP")]
		public SmtpSettings SmtpSettings;

		public Color ColourSchemeAsColor
		{
			get { return _colourScheme; }
		}

		/// <summary>
		/// The colour travels through XML as an HTML colour string; ColourSchemeAsColor is get-only
		/// and so is not serialized.
		/// </summary>
		[XmlElement]
		public string ColourScheme
		{
			get { return System.Drawing.ColorTranslator.ToHtml(_colourScheme); }
			set { _colourScheme = System.Drawing.ColorTranslator.FromHtml(value); }
		}

		[XmlElement("PopupTimeout")]
		public int PopupTimeout = 3000;

		[XmlElement("EmailSendInterval")]
		public int EmailSendInterval = 10000;

		public SettingsStandard() { }

		public SettingsStandard(SiteSettings defaults, SettingsStandardSite[] sites, Color colourScheme, string settingsVersion, FormSettings mainFormSettings, FormSettings outputFormSettings, FormSettings emailQueueFormSettings, bool restoreWindowsOnStart, SmtpSettings smtpSettings, int popupTimeout, int emailSendInterval)
		{
			Defaults = defaults;
			Sites = sites;
			ColourScheme = System.Drawing.ColorTranslator.ToHtml(colourScheme);
			SettingsVersion = settingsVersion;
			MainFormSettings = mainFormSettings;
			OutputFormSettings = outputFormSettings;
			EmailQueueFormSettings = emailQueueFormSettings;
			RestoreWindowsOnStart = restoreWindowsOnStart;
			SmtpSettings = smtpSettings;
			PopupTimeout = popupTimeout;
			EmailSendInterval = emailSendInterval;
		}

		/// <summary>
		/// May return null when the settings file is absent, and throws "Corrupt settings" when the
		/// file cannot be used.
		/// </summary>
		public static SettingsStandard Instance
		{
			get
			{
				if (_instance == null) LoadSettings();
				return _instance;
			}
		}

		public static string SettingsFilename
    {
      get
      {
        var exeLocation = Assembly.GetExecutingAssembly().Location;
        return Path.Combine(Path.GetDirectoryName(exeLocation), "TSW_SE.xml");
      }
    }

  	public static void Reload()
  	{
  		_instance = null;
  		LoadSettings();
  	}

  	public static SettingsStandard CreateDefaults()
		{
      // These values override the field initializers: the popup timeout becomes 5 * 3000 = 15000
      // instead of 3000, and the email interval 10 * 1000 = 10000.
      return new SettingsStandard(
                        new SiteSettings(
                          CheckIntervals.QuarterHour, 
                          AlertMethods.PlaySound | AlertMethods.FlashWindow | AlertMethods.ShowPopup, 
		                      Path.GetFullPath("Media\\Alert.wav"), 
                          CheckMethods.Ping, 
												string.Empty),
                        new SettingsStandardSite[] { },
                        DefaultColour,
                        ThisVersion,
                        new FormSettings(new Size(300, 250), new Point(10, 10)),
                        new FormSettings(new Size(200, 350), new Point(310, 10)),
												new FormSettings(new Size(200, 350), new Point(520, 10)),
                        true,
                        new SmtpSettings(),
                        5 * 3000,
                        10 * 1000);
		}
		
		/// <summary>Determines if there is any settings in the settings file</summary>
		/// <returns>True if there is at least 1 site defined in the settings file</returns>
		public static bool AreAnySitesDefined()
		{
			// Going through Instance can trigger a load, and so can throw when the file is
			// corrupt.
			var settings = Instance;
			return ((settings != null) && 
							(settings.Sites != null) && 
							(settings.Sites.Length > 0));
		}

		public static bool AreSmtpSettingsMissing(SettingsStandard settings)
		{
			// Returns true only when at least one site asks for email alerts and the SMTP server
			// or user is empty; with no sites it is always false.
			if(settings != null && settings.Sites != null && settings.Sites.Length > 0)
			{
				var emailRequired = false;
				var smtpSettingsAreTidy = true;
				foreach (var site in settings.Sites)
				{
					if((site.Settings.AlertMethod & AlertMethods.SendEmail) == AlertMethods.SendEmail) emailRequired = true;
				}
				if (string.IsNullOrEmpty(settings.SmtpSettings.SmtpServer) || string.IsNullOrEmpty(settings.SmtpSettings.SmtpUser))
				{
					smtpSettingsAreTidy = false;
				}
				if (!smtpSettingsAreTidy)
				{
					if (emailRequired)
					{
						return true;
					}
				}
			}
			return false;
		}


		public void Save()
    {
			// Written as UTF-16 to the same path LoadSettings reads.
			File.WriteAllText(SettingsFilename, Xml, Encoding.Unicode);

			Logger.AddMessage("Log file saved:" + Environment.NewLine + SettingsFilename);
    }

		public string Xml
		{
			get
			{
				// FormatXml returns an empty string on an XmlException, in which case Save writes
				// an empty file.
				return XmlPrettyPrint.FormatXml(XmlSerializationHelpers.SerializeToXml(this));
			}
		}

		private static void LoadSettings()
		{
			// A missing file is not an error here; _instance simply stays as it was.
			if (File.Exists(SettingsFilename))
			{
				var xml = File.ReadAllText(SettingsFilename);

				try
				{
					var settings = XmlSerializationHelpers.DeserializeFromXml<SettingsStandard>(xml);

					if (IsValid(settings))
					{
					    _instance = settings;
					}
					else
					{
						// Thrown inside the try so it is logged and rethrown as the same "Corrupt
						// settings" exception as a parse failure.
						throw new Exception("Invalid settings");
					}
				}
				catch (Exception ex)
				{
					Logger.AddMessage("SettingsStandard.LoadSettings", ex);
					throw new Exception("Corrupt settings");
				}
			}
		}

		public static bool IsValid(SettingsStandard settings)
		{
			// Individual sites are not checked here; only the default site settings and the SMTP
			// settings decide validity.
			var defaultsAreOkay = SiteSettings.IsValid(settings.Defaults);
			var smtpAreOkay = SmtpSettings.IsValid(settings.SmtpSettings);

			return defaultsAreOkay && smtpAreOkay;
		}

		public static SiteSettingsValidatableControls[] GetValidationErrors(SettingsStandard settings)
		{
			return SiteSettings.GetValidationErrors(settings.Defaults);
		}
	}
}
