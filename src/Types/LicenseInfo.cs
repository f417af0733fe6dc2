/*
 * Describes the XML shape of a license record: a License root with format and id attributes,
 * holding Customer and Product elements and a CList element whose values are stored as attributes
 * c1, c2 and c3.
 */
using System;
using System.Xml.Serialization;

namespace Fresher.TinySiteWatcherSE.Types
{
	[Serializable]
	[XmlRoot("License")]
	public class LicenseInfo
	{
		[XmlAttribute("format")]
		public int FormatVersion;

		/// <summary>
		/// Guid.Empty until a record sets it, so an unset id serializes as all zeros.
		/// </summary>
		[XmlAttribute("id")]
		public Guid LicenseId = Guid.Empty;

		[XmlElement("Customer")]
		public LicenseInfoCustomer CustomerInfo;

		[XmlElement("Product")]
		public LicenseInfoProduct ProductInfo;

		[XmlElement("CList")]
		public LicenseInfoChecks Checklist;
		
	}

	[Serializable]
	public class LicenseInfoCustomer
	{
		/// <summary>
		/// Empty-string defaults keep each element present when serialized, since XmlSerializer
		/// omits null strings.
		/// </summary>
		public string FirstName = string.Empty;
		public string LastName = string.Empty;
		public string OrganisationName = string.Empty;
			
		public string Address1 = string.Empty;
		public string Address2 = string.Empty;
		public string Address3 = string.Empty;
			
		public string TownOrCity = string.Empty;
		public string StateOrCounty = string.Empty;
		public string Country = string.Empty;
		public string PostcodeOrZip = string.Empty;
		public string Email = string.Empty;
		public string Phone = string.Empty;
	}

	[Serializable]
	public class LicenseInfoProduct
	{
		public int ProductMajorVersion;
		public string ProductName = string.Empty;
		public string PurchaseDate = string.Empty;
	}

	[Serializable]
	public class LicenseInfoChecks
	{
		[XmlAttribute("c1")]
		public long C1;

		[XmlAttribute("c2")]
		public long C2;

		[XmlAttribute("c3")]
		public long C3;
	}
}
