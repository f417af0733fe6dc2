/*
 * Unit tests for URL tidying, XML serialization and pretty printing, file encryption and enum
 * descriptions.
 */
using System;
using System.IO;
using Fresher.TinySiteWatcherSE.Tools;
using Fresher.TinySiteWatcherSE.Types;
using Xunit;

namespace SiteWatch.Tests
{
	public class ToolsTests
	{
		[Fact]
		public void TidyUrlStripsSchemeWwwAndTrailingSlashes()
		{
			Assert.Equal("example.com", UrlHelpers.TidyUrl("HTTPS://www.Example.com/"));
			// Works without a scheme and strips repeated slashes.
			Assert.Equal("example.com", UrlHelpers.TidyUrl("www.example.com//"));
			Assert.Equal(string.Empty, UrlHelpers.TidyUrl(string.Empty));
		}

		[Fact]
		public void LicenseInfoRoundTripsThroughXmlWithItsDeclaredNames()
		{
			var license = new LicenseInfo { FormatVersion = 2, LicenseId = Guid.NewGuid(), Checklist = new LicenseInfoChecks { C1 = 11 } };

			var xml = XmlSerializationHelpers.SerializeToXml(license);
			// The XML uses declared names, not property names: element License with attributes
			// format and id, and child CList with c1.
			Assert.Contains("<License ", xml);
			Assert.Contains(" format=\"2\" id=\"" + license.LicenseId + "\"", xml);
			Assert.Contains("<CList c1=\"11\"", xml);

			var read = XmlSerializationHelpers.DeserializeFromXml<LicenseInfo>(xml);
			Assert.Equal(license.LicenseId, read.LicenseId);
			Assert.Equal(11, read.Checklist.C1);
		}

		[Fact]
		public void FormatXmlIndentsGoodXmlAndGivesEmptyForBadXml()
		{
			Assert.Equal("<a>" + Environment.NewLine + "  <b>x</b>" + Environment.NewLine + "</a>", XmlPrettyPrint.FormatXml("<a><b>x</b></a>"));
			// Unclosed XML gives an empty string instead of an exception.
			Assert.Equal(string.Empty, XmlPrettyPrint.FormatXml("<a><b>"));
		}

		[Fact]
		public void FileEncryptionRoundTripsIntoLongerExistingFiles()
		{
			var plain = Path.GetTempFileName();
			var encrypted = Path.GetTempFileName();
			var decrypted = Path.GetTempFileName();
			try
			{
				File.WriteAllText(plain, "watch list");
				// Targets start with 100 characters, longer than the output, so any leftover old
				// bytes would corrupt the decrypted text.
				File.WriteAllText(encrypted, new string('x', 100));
				File.WriteAllText(decrypted, new string('x', 100));
				EncryptionHelper.Encrypt(plain, encrypted, "key");
				EncryptionHelper.Decrypt(encrypted, decrypted, "key");
				Assert.Equal("watch list", File.ReadAllText(decrypted));
			}
			finally
			{
				File.Delete(plain);
				File.Delete(encrypted);
				File.Delete(decrypted);
			}
		}

		[Fact]
		public void EnumDescriptionsComeFromTheAttributes()
		{
			Assert.Equal("Send e-mail", EnumDescriptionAttribute.GetEnumDescription(AlertMethods.SendEmail));
			// Order follows flag value, not argument order: PlaySound (1) comes before SendEmail
			// (8).
			Assert.Equal("Play sound, Send e-mail", EnumDescriptionAttribute.GetFlaggedEnumDescription<AlertMethods>(AlertMethods.SendEmail | AlertMethods.PlaySound));
			// An enum without [Flags] throws ArgumentException.
			Assert.Throws<ArgumentException>(() => EnumDescriptionAttribute.GetFlaggedEnumDescription<CheckMethods>(CheckMethods.Ping));
		}
	}
}
