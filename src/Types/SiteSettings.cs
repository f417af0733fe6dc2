/*
 * Holds per-site check and alert choices with defaults, and checks that the chosen alerts can be
 * carried out. The rules for sound and email alerts are the same in IsValid and
 * GetValidationErrors; the second reports which controls failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Serializable]
  public class SiteSettings
  {
    [XmlElement]
    public CheckIntervals Interval = CheckIntervals.QuarterHour;

    [XmlElement]
    public AlertMethods AlertMethod = AlertMethods.PlaySound | AlertMethods.FlashWindow | AlertMethods.ShowPopup;

    [XmlElement]
    public CheckMethods CheckMethod = CheckMethods.Ping;

    /// <summary>
    /// Resolved against the current directory each time an instance is built, including before
    /// deserialization overwrites it.
    /// </summary>
    [XmlElement]
    public string AlertSoundFile = Path.GetFullPath("Media\\Alert.wav");

    [XmlElement]
    public string Email = string.Empty;

    public SiteSettings() { }

    public SiteSettings(CheckIntervals interval, AlertMethods alertMethod, string alertSoundFile, CheckMethods checkMethod, string email)
    {
	    Interval = interval;
	    AlertMethod = alertMethod;
	    AlertSoundFile = alertSoundFile;
	    CheckMethod = checkMethod;
	    Email = email;
    }

	  internal static bool IsValid(SiteSettings settings)
		{
			var playSoundSet = (settings.AlertMethod & AlertMethods.PlaySound) == AlertMethods.PlaySound;
			var sendEmailSet = (settings.AlertMethod & AlertMethods.SendEmail) == AlertMethods.SendEmail;
			
			// The sound file must exist only when PlaySound is chosen; without that flag any path,
			// even a missing one, is accepted.
			var soundIsOkay = !playSoundSet || (playSoundSet && File.Exists(settings.AlertSoundFile));
			var emailIsOkay = !sendEmailSet || (sendEmailSet && ValidationHelpers.IsValidEmailAddress(settings.Email));

			return soundIsOkay && emailIsOkay;
		}

		public static SiteSettingsValidatableControls[] GetValidationErrors(SiteSettings settings)
		{
			var validationErrors = new List<SiteSettingsValidatableControls>();

			var playSoundSet = (settings.AlertMethod & AlertMethods.PlaySound) == AlertMethods.PlaySound;
			var sendEmailSet = (settings.AlertMethod & AlertMethods.SendEmail) == AlertMethods.SendEmail;

			// With AlertMethod set to SendEmail and Email empty, the pattern check fails and
			// EmailAddress is reported; a null Email throws instead, because the check trims it.
			if (playSoundSet && !File.Exists(settings.AlertSoundFile)) validationErrors.Add(SiteSettingsValidatableControls.SoundFile);
			if (sendEmailSet && !ValidationHelpers.IsValidEmailAddress(settings.Email)) validationErrors.Add(SiteSettingsValidatableControls.EmailAddress);
			
			return validationErrors.ToArray();
		}
	}
}
