/*
 * Stores SMTP server, user and password, keeping the password only in encrypted Base64 form in
 * XML. DecryptedPassword converts on each get and set through EncryptionHelper, using a fixed
 * password, and conversion errors turn into empty values rather than exceptions.
 */
using System;
using System.Xml.Serialization;
using Fresher.TinySiteWatcherSE.Tools;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Serializable]
	public class SmtpSettings
	{
		private const string EncryptionPassword = "TSW_SE";

		public SmtpSettings() { }

		public SmtpSettings(string smtpServer, string smtpUser, string smtpPassword)
		{
			SmtpServer = smtpServer;
			SmtpUser = smtpUser;
			DecryptedPassword = smtpPassword;
		}

		private static string Encrypt(string value)
		{
			try
			{
				return EncryptionHelper.Encrypt(value, EncryptionPassword);
			}
			catch
			{
				// Any failure, such as a null value, stores the encrypted form of an empty string
				// instead.
				return EncryptionHelper.Encrypt(string.Empty, EncryptionPassword);
			}
		}

		private static string Decrypt(string encrypted)
		{
			try
			{
				return EncryptionHelper.Decrypt(encrypted, EncryptionPassword);
			}
			catch
			{
				// Bad Base64 or text that does not decrypt reads back as an empty password.
				return string.Empty;
			}
		}

		[XmlIgnore]
		public string DecryptedPassword
		{
			get { return Decrypt(SmtpPassword); }
			set { SmtpPassword = Encrypt(value); }
		}

		[XmlElement]
		public string SmtpServer = string.Empty;

		[XmlElement]
		public string SmtpUser = string.Empty;

		/// <summary>
		/// Defaults to ciphertext of an empty string, so a fresh instance always decrypts cleanly.
		/// </summary>
		[XmlElement]
		public string SmtpPassword = Encrypt(string.Empty);

		internal static bool IsValid(SmtpSettings settings)
		{
			// Valid when server and user are both empty or both set; the password is never
			// checked, and a server with no user fails.
			if (string.IsNullOrEmpty(settings.SmtpServer) && string.IsNullOrEmpty(settings.SmtpUser))
			{
				return true;
			}
			if (!string.IsNullOrEmpty(settings.SmtpServer) && !string.IsNullOrEmpty(settings.SmtpUser))
			{
				return true;
			}
			return false;
		}
	}
}
