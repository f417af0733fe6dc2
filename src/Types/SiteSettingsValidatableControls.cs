/*
 * Names the site-setting fields that validation can report as failing.
 */
namespace Fresher.TinySiteWatcherSE.Types
{
	public enum SiteSettingsValidatableControls
	{
		SoundFile,
		EmailAddress,
		Url
	}
}
