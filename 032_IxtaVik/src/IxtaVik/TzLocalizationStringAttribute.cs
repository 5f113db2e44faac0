/*
 * Marks enum members with a default text and a localizable flag, and localizes each member under
 * the key TypeName_MemberName. Localize<T> does this for every member of an enum type and discards
 * the results.
 */
using System;

namespace IxtaVik
{
	public class TzLocalizationStringAttribute : Attribute
	{
		public readonly string text;
		public readonly bool localizable = true;

		public TzLocalizationStringAttribute(string text, bool localizable = true)
		{
			this.text = text;
			this.localizable = localizable;
		}

		public static void Localize<T>()
		{
			foreach (T enumItem in Enum.GetValues(typeof(T)))
			{
				((Enum)(object)enumItem).Localize();
			}
		}
	}

	public static class TzLocalizationStringHelper
	{
		public static string Localize(this Enum cnumValue)
		{
			TzLocalizationStringAttribute attr = TzAttributProvider.GetAttribute<TzLocalizationStringAttribute>(cnumValue);
			// A member marked non-localizable yields an empty string rather than its text.
			if (!attr.localizable) return String.Empty;

			string typeName = cnumValue.GetType().Name;
			string defaulText = attr.text;

			// E.g. member Red of enum Color looks up "Color_Red" and falls back to the attribute's
			// text.
			return TzLocalization.LocalizeDef(typeName + "_" + cnumValue, defaulText);
		}
	}
}
