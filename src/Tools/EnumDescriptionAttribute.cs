/*
 * Stores a readable text on enum fields and reads it back by reflection. GetEnumDescription looks
 * up the field named by the value and returns its text, or the plain name when the field has no
 * attribute. GetFlaggedEnumDescription passes the value to FlagsExtracter as an int, describes
 * each flag it yields, and joins the texts with ", ".
 */
using System;
using System.Collections.Generic;

namespace Fresher.TinySiteWatcherSE.Tools
{
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumDescriptionAttribute : Attribute
	{
		private readonly string _description;

		public EnumDescriptionAttribute(string description)
		{
			_description = description;
		}

		public static string GetEnumDescription(Enum value)
		{
			var attribute = (EnumDescriptionAttribute)GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(EnumDescriptionAttribute));
			return attribute != null ? attribute._description : value.ToString();
		}

		public static string GetFlaggedEnumDescription<T>(Enum value)
		{
			var descriptions = new List<string>();
			foreach (var flag in FlagsExtracter<T>.ExtractFlags(Convert.ToInt32(value)))
			{
				descriptions.Add(GetEnumDescription((Enum)(object)flag));
			}
			return string.Join(", ", descriptions.ToArray());
		}
	}
}
