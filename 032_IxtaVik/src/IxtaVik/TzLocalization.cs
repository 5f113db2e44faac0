/*
 * Connects string ids to translated text and pushes that text to live objects. ObbenixLocalizer
 * looks strings up in the LocLanguage chosen by LocLanguageID and falls back to a default text;
 * the static TzLocalization class wraps it in extension methods and enum-text helpers, and can
 * export to a DataSet. Objects implementing ITzLocalization register under a positive
 * LocalizationID, and hashObjects maps each id to the head of a doubly linked chain built with
 * LinkPrev and LinkNext. Load and SetLocalization call LocalizeString, which hands the current
 * text and tooltip to every object in that id's chain. TzLocalizationString registers itself when
 * it is built, and then forwards incoming text to its handlers, on its ISynchronizeInvoke context
 * when it has one.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obbenix.Fa.Legacy.Types.Shared.Services;

namespace IxtaVik
{
    /// <summary>
    /// Resolves ids against the LocLanguage whose id equals LocLanguageID; the language is looked
    /// up again on every access, so a change to LocLanguageID takes effect on the next call.
    /// </summary>
    public class ObbenixLocalizer
	{ 
		/// <summary>
		/// Yields null when no language has the id.
		/// </summary>
		public LocString this[string index] => LocLanguage?[index];

        public LocLanguage LocLanguage => IxtaVik.LocLanguage.FindById(LocLanguageID);

		/// <summary>
		/// Returns an empty array, not null, when no language is found.
		/// </summary>
		public LocString[] Strings => LocLanguage?.GetStrings(false) ?? new LocString[0] { };

        /// <summary>
        /// Starts at the product language from TzTypesSettings; TzLocalization.Load overwrites it
        /// with the selected language.
        /// </summary>
        public int LocLanguageID { get; set; } = TzTypesSettings.ProductLanguageFID;

        public string Localize(string id, string defaultText = null)
        {
			return LocalizeBy(LocLanguageID, id, defaultText).text;
		}

		public LocalizationString LocalizeWithTooltip(string id, string defaultText)
        {
			return LocalizeBy(LocLanguageID, id, defaultText);
		}

		public LocalizationString LocalizeBy(int locLanguageID, string id, string defaultText = null)
        {
			// A null default becomes the id itself; when no language is found, text and tooltip
			// both get that default, e.g. LocalizeBy(7, "Save") with no language 7 returns
			// ("Save", "Save").
			defaultText = defaultText ?? id;
			// -1 stands for the localizer's own LocLanguageID.
			var lang = locLanguageID == -1 ? IxtaVik.LocLanguage.FindById(LocLanguageID) : IxtaVik.LocLanguage.FindById(locLanguageID);
			return lang?.Localize(id, defaultText) ?? new LocalizationString(defaultText, defaultText);
		}
	} 

	public static partial class TzLocalization
    {
        public static event EventHandler BeginLocalization;
		public static event EventHandler EndLocalization;
		public static event TzLocalizationInfoEventHadler LocalizationStringChanged;
		public static event TzLocalizationEventHadler SelectedLocalization;

		public static event TzLocalizationEventHadler RegisteredObject;
		public static event TzLocalizationInfoEventHadler RegisteredString;

		public static event TzLocalizationEventHadler UnregisteredObject;
		public static event TzLocalizationInfoEventHadler UnregisteredString;

		public static TzLocalizationLanguage CurrentLanguage { get; private set; }
		public static List<TzLocalizationLanguage> Languages { get; private set; } = new List<TzLocalizationLanguage>();

		public static List<ITzLocalization> RegisteredObjects
		{
			get
			{
				// Each dictionary value is only the head of a chain and LinkNext walks the rest,
				// so the list can be longer than the dictionary's count.
				List<ITzLocalization> list = new List<ITzLocalization>(hashObjects.Count);
				foreach (ITzLocalization startLocalizationObj in hashObjects.Values.ToList())
				{
					for (ITzLocalization localizationObj = startLocalizationObj; localizationObj != null ; localizationObj = localizationObj.LinkNext)
					{
						list.Add(localizationObj);
					}
				}

				return list;
			}
		}

		public static List<TzLocalizationInfo> RegisteredStrings
		{
			// Gives one entry per registered id, not per object. Each entry is read from the
			// current language through GetLocalization, so an id with no stored string appears as
			// StringID -1 with empty text.
			get { return hashObjects.Keys.Select(i => { return GetLocalization(i); }).ToList(); }
        }
		
		/// <summary>
		/// Returns only the head of the chain for that id, or null when nothing is registered under
		/// it.
		/// </summary>
		public static ITzLocalization TryGetFromHash(int stringId)
        {
			if (!hashObjects.TryGetValue(stringId, out var value))
				return null;
			return value;
		}

		public static string Localize(this String s)
        {
			// Passes no default, so when no language is found LocalizeBy uses the key itself as
			// the text.
			return m_obbenixLocalizer.Localize(s);
		}

		/// <summary>
		/// Formats through TzFormat.CreateText, unlike the params overload of Localize below, which
		/// uses string.Format.
		/// </summary>
		public static string LocalizeWithArguments(this String s, params object[] args)
        {
			return TzFormat.CreateText(m_obbenixLocalizer.Localize(s), args);
		}

		public static string LocalizeDef(this String s, string defaultText)
        {
			return m_obbenixLocalizer.Localize(s, defaultText);
		}

		/// <summary>
		/// A locLanguageID of -1 uses the localizer's current language.
		/// </summary>
		public static string LocalizeDefBy(this String s, string defaultText, int locLanguageID)
        {
			return m_obbenixLocalizer.LocalizeBy(locLanguageID, s, defaultText).text;
		}

		public static LocalizationString LocalizeWithTooltip(this string s, string text = null)
		{
			// A null text makes the key its own default.
			return m_obbenixLocalizer.LocalizeWithTooltip(s, text ?? s);
		}

		/// <summary>
		/// A call with no extra arguments binds to the Localize above it; with arguments, the
		/// resolved text goes through string.Format, so any braces in it must be valid
		/// placeholders.
		/// </summary>
		public static string Localize(this String s, params object[] args)
        {
			return string.Format(m_obbenixLocalizer.Localize(s), args);
		}
		#region LOCALIZATION OBJECTS

		/// <summary>
		/// Appends the object to the chain for its LocalizationID and returns false when the id is
		/// zero or less, or when the object is met while walking to the tail. isBinded reports only
		/// whether the id was positive, not whether the object was added.
		/// </summary>
		public static bool Register(ITzLocalization localizationString, out bool isBinded)
		{
			isBinded = false;
			int id = localizationString.LocalizationID;
			if (id <= 0)
				return false;
			isBinded = true;
			ITzLocalization root = null;
			bool newRoot = false;
			// The first object for an id becomes the chain head stored in the dictionary; its
			// links are cleared so links left over from an earlier chain are not kept.
			if (!hashObjects.ContainsKey(id))
			{
				newRoot = true;
				localizationString.LinkPrev = null;
				localizationString.LinkNext = null;
				hashObjects.TryAdd(id, localizationString);
			}
			else
			{
				root = hashObjects[id];
				// Walks to the last node and appends there, so objects are localized in the order
				// they registered.
				for (; root.LinkNext != null; root = root.LinkNext)
				{
					if ((object)root == localizationString)
						return false;
				}
				root.LinkNext = localizationString;
				localizationString.LinkPrev = root;
				localizationString.LinkNext = null;
			}
			// When a language is already loaded the new object gets its text at once; before Load
			// it keeps its initial text.
			if (CurrentLanguage != null)
				LocalizeString(id);
			TzLocalizationInfo localization = GetLocalization(id);
			// RegisteredString fires only for the first object of an id.
			if (newRoot)
				OnRegisteredString(localization);
			// Raised with the added object, whether it started a new chain or was appended.
			OnRegisteredObject(localizationString);
			return true;
		}

		/// <summary>
		/// Removes the object from its id's chain, joining its neighbours in one of four cases
		/// chosen by which links exist. isBinded is set false at the start and never changed, which
		/// is how TzLocalizationString.Unbind marks itself unbound.
		/// </summary>
		public static bool Unregister(ITzLocalization localizationString, out bool isBinded)
		{
			isBinded = false;
			int id = localizationString.LocalizationID;
			bool find = false;
			if (id <= 0)
				return false;
			bool removedRoot = false;
			ITzLocalization current = null;
			for (current = hashObjects[id]; current != null ; current = current.LinkNext)
			{
				if ((object)current == localizationString)
				{
					find = true;
					break;
				}
			}
			if (!find)
				return false;

			// Only node: the whole dictionary entry is removed, and UnregisteredString fires
			// afterwards.
			if (current.LinkPrev == null && current.LinkNext == null)
			{
				hashObjects.TryRemove(id, out var item);
				removedRoot = true;
			}
			else if (current.LinkPrev != null && current.LinkNext == null)
			{
				// Tail: the previous node becomes the new tail.
				current.LinkPrev.LinkNext = null;
			}
			else if (current.LinkPrev == null && current.LinkNext != null)
			{
				// Head with followers: the next node is promoted to head in the dictionary.
				current.LinkNext.LinkPrev = null;
				hashObjects[id] = current.LinkNext;
			}
			else
			{
				// Middle node: the two neighbours are linked to each other.
				current.LinkPrev.LinkNext = current.LinkNext;
				current.LinkNext.LinkPrev = current.LinkPrev;
			}

			// Clearing the removed object's links lets it register again later as a fresh node.
			localizationString.LinkPrev = null;
			localizationString.LinkNext = null;
			// Read after removal; GetLocalization depends only on the stored strings, so the text
			// is still found.
			TzLocalizationInfo localization = GetLocalization(id);
			if (removedRoot)
				OnUnregisteredString(localization);
			OnUnregisteredObject(current);
			return true;
		}

		/// <summary>
		/// Translate localization Strings
		/// </summary>
		public static bool Load(string language)
		{
			return Load(TzTypesSettings.GetLocLanguageID(language));
		}

		/// <summary>
		/// Translate localization Strings
		/// </summary>
		public static bool Load(int locLanguageFID = -1)
		{
			// Under syncObj, rebuilds Languages from LocLanguage.Languages and selects the entry
			// whose id matches; -1 reloads the current language, and matches nothing if none is
			// selected. For the match it points the localizer at that id and relocalizes every
			// registered object between BeginLocalization and EndLocalization. Returns false when
			// nothing matches or an exception is thrown.
			bool result;

			lock (syncObj)
			{
				try
				{
					if (locLanguageFID == -1)
						locLanguageFID = CurrentLanguage?.languageID ?? -1;

					// Cleared before the loop, so when no language matches CurrentLanguage stays
					// null and the method returns false.
					CurrentLanguage = null;
					Languages.Clear();

					foreach (LocLanguage item in LocLanguage.Languages)
					{
						TzLocalizationLanguage locLanguage = new TzLocalizationLanguage(item.id, item.name, item.version);
						Languages.Add(locLanguage);

						if (item.id == locLanguageFID)
						{
							CurrentLanguage = locLanguage;
							m_obbenixLocalizer.LocLanguageID = CurrentLanguage.languageID;

							OnBeginLocalization(EventArgs.Empty);

							// RegisteredObjects holds every object, and LocalizeString updates a
							// whole chain, so an id with three objects has its chain updated three
							// times and LocalizationStringChanged fires three times.
							foreach (ITzLocalization localizationStringItem in RegisteredObjects)
                                LocalizeString(localizationStringItem.LocalizationID);

							OnEndLocalization(EventArgs.Empty);
                        }
					}
					result = (CurrentLanguage != null) ? true : false;
				}
				catch (Exception)
				{
					result = false;
				}
			}

			return result;
		}

		/// <summary> 
		/// Build localized text
		/// </summary>
		public static string Format(string str, params object[] values)
		{
			// Values of type TzLocTextEnum are replaced with GetEnumText's result before
			// string.Format; all other values pass through unchanged.
			ArrayList valuesText = new ArrayList();
			foreach (object value in values)
			{
				if (value is TzLocTextEnum)
					valuesText.Add(GetEnumText((TzLocTextEnum)value));
				else
					valuesText.Add(value);
			}
			return string.Format(str, valuesText.ToArray());
		}

		public static string CreateText(int stringID, string defaultText, params object[] values)
		{
			// With withEmpty set to true, GetLocalization returns null for an unknown id, and that
			// null is what lets defaultText through.
			TzLocalizationInfo loc = GetLocalization(stringID, true);
			return TzFormat.CreateText(loc != null ? loc.Text : defaultText, values);
		}

		/// <summary>CreateText for a message id given as an enum member (its value is the string id).</summary>
		/// <summary>The text of the string ID, the text itself when there is no translation ("Delete Profile".CreateText(311606)).</summary>
		public static string CreateText(this string defaultText, int stringID) => CreateText(stringID, defaultText);

		public static string CreateText(Enum stringID, string defaultText, params object[] values)
			=> CreateText(Convert.ToInt32(stringID), defaultText, values);

		public static string CreateToolTipText(int stringID, string defaultText, params object[] values)
		{
			// Same fallback as CreateText but returns the tooltip, which GetLocalization already
			// replaces with the text when the tooltip is empty.
			TzLocalizationInfo loc = GetLocalization(stringID, true);
			return TzFormat.CreateText(loc != null ? loc.ToolTipText : defaultText, values);
		}

		/// <summary> 
		/// Get localized Enum string. In the event you do not use TzLocalizationAttribute for Enum type,
		/// it will return the original string value of this Enum.
		/// </summary>
		public static string GetEnumText(Enum enumItem, bool autoLocalize = false)
		{
			return GetEnumText(enumItem, out bool localizable, autoLocalize);
		}

		/// <summary> 
		/// Get localized Enum string. In the event you do not use TzLocalizationAttribute for Enum type,
		/// it will return the original string value of this Enum.
		/// </summary>
		public static string GetEnumText(Enum enumItem, out bool localizable, bool autoLocalize = false)
        {
			return GetEnumText(enumItem, out var _, out localizable, autoLocalize);
		}

		/// <summary> 
		/// Get localized Enum string. In the event you do not use TzLocalizationAttribute for Enum type,
		/// it will return the original string value of this Enum.
		/// </summary>
		public static string GetEnumText(Enum enumItem, out string toolTip, out bool localizable, bool autoLocalize = false)
        {
			localizable = false;
			// The tooltip starts as the enum name and keeps that value on the paths without an
			// attribute.
			toolTip = enumItem.ToString();
			TzLocalizationAttribute attr = TzAttributProvider.GetLocalizationAttribute(enumItem);
			if (attr == null)
            {
				if (autoLocalize)
					return Localize(enumItem.ToString());
				else
					return enumItem.ToString();
			}
			localizable = true;
			if (attr.LocalizationID == 0)
			{
				if (attr.ID != null)
				{
					var loc = LocalizeWithTooltip(attr.ID, attr.Text);
					toolTip = loc.tooltip;
					return loc.text;
				}
				else if (attr.Prefix == null)
				{
					// A null default makes attr.Text both the key and the fallback.
					var loc = LocalizeWithTooltip(attr.Text, null);
					toolTip = loc.tooltip;
					return loc.text;
				}
				else
				{
					// E.g. Prefix "Color_" and Text "Red" look up "Color_Red" and fall back to
					// "Red".
					var loc = LocalizeWithTooltip(attr.Prefix + attr.Text, attr.Text);
					toolTip = loc.tooltip;
					return loc.text;
                }
            }
			else
			{
				// The tooltip falls back to attr.ToolTip and the text to attr.Text.
				toolTip = CreateToolTipText(attr.LocalizationID, attr.ToolTip);
				return CreateText(attr.LocalizationID, attr.Text);
			}
		}

		private static TzLocalizationLanguage FindLanguageByID(int languageID)
		{
			// Linear search of Languages; returns null when no entry has the id.
			return Languages.Find(delegate(TzLocalizationLanguage l) { return l.languageID == languageID; });
		}
		#endregion

		#region Events

		private static void OnBeginLocalization(EventArgs args)
		{
			// All the static events are raised with a null sender.
			if (BeginLocalization != null)
				BeginLocalization(null, args);
		}

		private static void OnEndLocalization(EventArgs args)
		{
			if (EndLocalization != null)
				EndLocalization(null, args);

			// The service locator's localization service is notified after every EndLocalization,
			// whether or not anyone has subscribed.
			ServiceLocator.LocalizationService.OnEndLocalization();
		}

		private static void OnRegisteredString(TzLocalizationInfo localization)
		{
			if (RegisteredString != null)
				RegisteredString(localization);
		}

		private static void OnUnregisteredString(TzLocalizationInfo localization)
		{
			if (UnregisteredString != null)
				UnregisteredString(localization);
		}

		private static void OnRegisteredObject(ITzLocalization obj)
		{
			if (RegisteredObject != null)
				RegisteredObject(obj);
		}

		private static void OnUnregisteredObject(ITzLocalization obj)
        {
			if (UnregisteredObject != null)
				UnregisteredObject(obj);
		}

		private static void OnLocalizationStringChanged(TzLocalizationInfo localization)
		{
			if (LocalizationStringChanged != null)
				LocalizationStringChanged(localization);
		}

		/// <summary>
		/// Public, so code outside this class can raise SelectedLocalization.
		/// </summary>
		public static void OnSelectedLocalization(ITzLocalization obj)
        {
			if (SelectedLocalization != null)
				SelectedLocalization(obj);
		}
		#endregion

		#region Export/Import data
		public static string GetLicenseLocalizationXML()
		{
			// Exports one fixed range of string ids from the current language as XML, without the
			// language table.
			return ExportLocalizations(false, 286601, 286766).GetXml();
		}

		/// <summary>
		/// Keeps the localizer's strings whose stringFID lies within the range, both ends included,
		/// sorted by stringFID. When exportAll is true, a second table holds the current language's
		/// id and name.
		/// </summary>
		private static DataSet ExportLocalizations(bool exportAll, int startStringID, int stopStringID)
		{
			DataSet dataSetExport = new DataSet("Localization");

			TzDataTable localizationTable = new TzDataTable(TzTable.Localization);

			foreach (var item in m_obbenixLocalizer.Strings.Where(s => s.stringFID >= startStringID && s.stringFID <= stopStringID).OrderBy(s => s.stringFID))
			{
				TzDataRow row = localizationTable.NewRow();
				row[TzLocalizationFilter.stringID].Value = item.stringFID;
				row[TzLocalizationFilter.text].Value = item.text;
				row[TzLocalizationFilter.tooltip].Value = item.tooltip;
				localizationTable.Rows.Add(row);
			}

			dataSetExport.Tables.Add(
				localizationTable.Export(
				TzFilter.EmptyFilter
				| TzLocalizationFilter.stringID
				| TzLocalizationFilter.text
				| TzLocalizationFilter.tooltip));

			if (exportAll == true)
			{
				TzDataTable locLanguageTable = new TzDataTable(TzTable.LocLanguage);

				TzDataRow row = locLanguageTable.NewRow();
				row[TzLocLanguageFilter.locLanguageID].Value = m_obbenixLocalizer.LocLanguage.id;
				row[TzLocLanguageFilter.name].Value = m_obbenixLocalizer.LocLanguage.name;
				locLanguageTable.Rows.Add(row);

				dataSetExport.Tables.Add(
					locLanguageTable.Export(
					  TzFilter.EmptyFilter
					  | TzLocLanguageFilter.locLanguageID
					  | TzLocLanguageFilter.name));
			}

			return dataSetExport;
		}

		#endregion Export/Import data

		/// <summary>
		/// Taken only by Load; Register, Unregister and LocalizeString do not lock it.
		/// </summary>
		private static object syncObj = new object();

		/// <summary>
		/// Maps each positive string id to the head of its chain of registered objects; further
		/// objects hang off LinkNext.
		/// </summary>
		private static ConcurrentDictionary<int/*stringID*/, ITzLocalization> hashObjects = new ConcurrentDictionary<int, ITzLocalization>();

		/// <summary>
		/// The single localizer behind every extension method and the export; Load sets its
		/// LocLanguageID.
		/// </summary>
		private readonly static ObbenixLocalizer m_obbenixLocalizer = new ObbenixLocalizer();

		#region Localize strings

		/// <summary>
		/// Return the TzLocalizationInfo instance
		/// </summary>
		public static TzLocalizationInfo GetLocalization(int stringID, bool withEmpty)
		{
			LocString item = m_obbenixLocalizer[stringID.ToString()];

			if (item == null)
			{
				if (!withEmpty)
					return new TzLocalizationInfo(-1, "", "");
				return null;
			}

			string tooltip = String.IsNullOrEmpty(item.tooltip) ? item.text : item.tooltip;
			return new TzLocalizationInfo(stringID, item.text, tooltip);
		}

		/// <summary>
		/// Return the TzLocalizationInfo instance
		/// </summary>
		public static TzLocalizationInfo GetLocalization(int stringID)
		{
			return GetLocalization(stringID, false);
		}

		/// <summary>
		/// Set or Add a TzLocalizationInfo instance
		/// </summary>
		public static void SetLocalization(TzLocalizationInfo localization)
        {
			// Writes to the stored string of the current language (added when it has none), which
			// LocalizeString then reads.
			LocString loc = m_obbenixLocalizer[localization.StringID.ToString()] ?? new LocString { id = localization.StringID };
			loc.text = localization.Text;
			loc.tooltip = localization.ToolTipText;
			// Skipped when no language matches. LocalizeString then finds nothing for the id and
			// pushes empty text to the registered objects.
			m_obbenixLocalizer.LocLanguage?.Add(loc);
			LocalizeString(localization.StringID);
		}

		/// <summary>
		/// Pushes the id's text and tooltip to every object in its chain, each passed through
		/// TzFormat.CreateText with no arguments. It then raises LocalizationStringChanged, even
		/// when nothing is registered for the id.
		/// </summary>
		public static void LocalizeString(int stringID)
		{
			TzLocalizationInfo loc = GetLocalization(stringID);

			if (loc == null)
				throw new Exception("Localization string not registered");

			// The chain is copied first because Localize can dispose an object, and disposal
			// unregisters it and clears its LinkNext while the loop would still be walking.
			List<ITzLocalization> batch = new List<ITzLocalization>();

			if (hashObjects.ContainsKey(stringID))
			{
				for (ITzLocalization localizationString = hashObjects[stringID]; localizationString != null; localizationString = localizationString.LinkNext)
					batch.Add(localizationString);
			}

			foreach (ITzLocalization obj in batch)
				obj.Localize(TzFormat.CreateText(loc.Text), TzFormat.CreateText(loc.ToolTipText));
			
			OnLocalizationStringChanged(loc);
		}
		#endregion
	}

	/// <summary>
	/// Carries one string's id, text and tooltip; StringID -1 marks the placeholder from
	/// GetLocalization.
	/// </summary>
	public class TzLocalizationInfo
	{
		public int StringID;
		public string Text;
		public string ToolTipText;

		public TzLocalizationInfo(int StringID, string Text, string ToolTipText)
		{
			this.StringID = StringID;
			this.Text = Text;
			this.ToolTipText = ToolTipText;
		}
	}

	public class TzLocalizationLanguage
	{
		public int languageID;
		public string name;
		public string version;
		public TzLocalizationLanguage(int languageID, string name, string version)
		{
			this.languageID = languageID;
			this.name = name;
			this.version = version;
		}

		/// <summary>
		/// Ids other than 1 to 4 fall back to English's code.
		/// </summary>
		public string Code => LocalizationLanguage.FromId(languageID)?.Code ?? LocalizationLanguage.Default.Code;

		public string RegionalCode => LocalizationLanguage.FromId(languageID)?.RegionalCode ?? LocalizationLanguage.Default.RegionalCode;

		/// <summary>
		/// Two nulls are equal, a null and a non-null are not, and two non-null values compare by
		/// languageID.
		/// </summary>
		public static bool operator ==(TzLocalizationLanguage language1, TzLocalizationLanguage language2)
		{
			if (language1 is null && language2 is null)
				return true;
			if (language1 is null | language2 is null)
				return false;
			return language1.Equals(language2);
		}

		public static bool operator !=(TzLocalizationLanguage language1, TzLocalizationLanguage language2)
		{
			return !(language1 == language2);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			return ((TzLocalizationLanguage)obj).languageID == this.languageID;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// The constructor is private, so FromId and FromCode can return only these four instances or
	/// null.
	/// </summary>
	public class LocalizationLanguage
	{
		public static LocalizationLanguage English { get; } = new LocalizationLanguage(1, "en", "en-US");

		public static LocalizationLanguage French { get; } = new LocalizationLanguage(2, "fr", "fr-CH");

		public static LocalizationLanguage German { get; } = new LocalizationLanguage(3, "de", "de-CH");

		public static LocalizationLanguage Italy { get; } = new LocalizationLanguage(4, "it", "it-CH");


		private LocalizationLanguage(int id, string code, string regionalCode)
		{
			Id = id;
			Code = code;
			RegionalCode = regionalCode;
			// The culture is built from the two-letter code, not the regional code.
			CultureInfo = System.Globalization.CultureInfo.GetCultureInfo(Code);
		}

		public static LocalizationLanguage Default => English;

		public static LocalizationLanguage FromId(int id)
		{
			return id switch
			{
				1 => English,
				2 => French,
				3 => German,
				4 => Italy,
				_ => null,
			};
		}

		public static LocalizationLanguage FromCode(string code)
		{
			// Matching ignores case; a null code yields null.
			return code?.ToLowerInvariant() switch
			{
				"en" => English,
				"fr" => French,
				"de" => German,
				"it" => Italy,
				_ => null,
			};
		}

		public System.Globalization.CultureInfo CultureInfo { get; }

		public int Id { get; }

		public string Code { get; }

		public string RegionalCode { get; }
	}

	/// <summary>
	/// Registers itself under its id when constructed, and its Text and ToolTipText are replaced
	/// whenever TzLocalization localizes that id, after which the LocalizeString handlers run. An
	/// instance with an id of zero or less never binds and keeps its initial text.
	/// </summary>
	public class TzLocalizationString : ITzLocalization, IDisposable
    {
		public object Tag;

		public event TzLocalizeStringEventHandler LocalizeString;

		public event TzLocalizeStringEventHandler UpdateBoundsRequired;

		public event EventHandler TextChanged;

		private readonly Object _syncRoot = new Object();

		private System.Drawing.Rectangle m_localizationBounds = System.Drawing.Rectangle.Empty;
		private ITzLocalization m_linkPrev;
		private ITzLocalization m_linkNext;
		private int m_localizationID;

		protected string m_text = String.Empty;
		private string m_toolTipText = String.Empty;

		private bool isBinded = false;
		private System.ComponentModel.ISynchronizeInvoke context;
		
        public TzLocalizationString(string text)
		{
			// Text is set before Init because registration may localize at once, so translated
			// text overwrites the initial text and not the other way round.
			this.Text = text;
			this.Init();
		}

		public TzLocalizationString(int id, string text, System.ComponentModel.ISynchronizeInvoke context = null)
		{
			this.m_localizationID = id;
			this.Text = text;
			this.context = context;
			this.Init();
		}

		private void Init()
		{
			Bind();
		}

		private void Done()
		{
			Unbind();
		}

		private void OnLocalizeString(object sender, TzLocalizeEventArgs args)
		{
			if (LocalizeString != null)
				LocalizeString(sender, args);
		}

		protected void OnTextChanged(System.EventArgs args)
		{
			if (TextChanged != null)
				TextChanged(this, args);
		}

		private void OnUpdateBoundsRequired(TzLocalizeEventArgs args)
		{
			if (args == null)
			{
				// Handlers may change args.Bounds; the result is stored and returned by
				// LocalizationBounds.
				args = new TzLocalizeEventArgs(Text, ToolTipText);
				args.Bounds = m_localizationBounds;
			}
			if (UpdateBoundsRequired != null)
				UpdateBoundsRequired(this, args);
			m_localizationBounds = args.Bounds;
		}

		private void Dispose(bool disposable)
		{
			if (!disposable) 
				return;

			Done();
		}

		public override string ToString()
		{
			return this.Text;
		}

		public ITzLocalization LinkPrev
		{
			get { return m_linkPrev; }
			set { m_linkPrev = value; }
		}

		public ITzLocalization LinkNext
		{
			get { return m_linkNext; }
			set { m_linkNext = value; }
		}

		public int LocalizationID
		{
			get { return m_localizationID; }
			// Re-registers under the new id: Unbind takes it out of the old chain, then Bind
			// appends it to the new one and localizes it if a language is loaded.
			set
			{
				Unbind();
				m_localizationID = value;
				Bind();
			}
		}

		public virtual string Text
		{
			get { return m_text; }
			set
			{
				m_text = value;
				OnTextChanged(EventArgs.Empty);
			}
		}

		public string ToolTipText
		{
			get { return m_toolTipText; }
			set { m_toolTipText = value; }
		}

		public System.Drawing.Rectangle LocalizationBounds
		{
			get
			{
				// Handlers are asked for fresh bounds on every read.
				OnUpdateBoundsRequired(null);
				return m_localizationBounds;
			}
		}

		public System.ComponentModel.ISynchronizeInvoke Context => context;
		
		#region ITzLocalization Members

		/// <summary>
		/// Does nothing while unbound. When the context needs invoking, the handlers run through
		/// its Invoke; if the context has been disposed, the string disposes itself and so
		/// unregisters. Other exceptions are logged and not rethrown. The event args carry the
		/// incoming text, not this.Text, so with a subclass that rewrites Text, handlers receive
		/// the text as it came in.
		/// </summary>
		public void Localize(string Text, string ToolTipText)
		{
			if (!isBinded) return;

			this.Text = Text;
			this.ToolTipText = ToolTipText;
			TzLocalizeStringEventHandler handler = new TzLocalizeStringEventHandler(OnLocalizeString);
			try
			{
				if ((this.context != null) && this.context.InvokeRequired)
				{
					try
					{
						this.context.Invoke(handler, new object[] { this, new TzLocalizeEventArgs(Text, ToolTipText) });
					}
					catch (ObjectDisposedException)
					{
						Dispose();
                    }
				}
				else
					handler(this, new TzLocalizeEventArgs(Text, ToolTipText));
			}
			catch (Exception exception1)
			{
				TzTypesSettings.LogException("TzLocalizationString.Localize", exception1);
			}
		}

		/// <summary>
		/// Register sets isBinded true for any positive id even when it returns false because the
		/// object was met in the chain; the service is notified only when the object was added.
		/// </summary>
		public void Bind()
		{
			if (isBinded) 
				return;

			if (TzLocalization.Register(this, out isBinded))
			{
				isBinded = true;

				if (ServiceLocator.Initialized)
					ServiceLocator.LocalizationService.OnBindLocalizationString(this);
			}
		}

		public void Unbind()
		{
			if (!isBinded)
				return;

			// Unregister always sets isBinded false through the out parameter.
			TzLocalization.Unregister(this, out isBinded);
        }

		#endregion

		#region IDisposable Membres

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}
		#endregion

	}
	#region TzLocalizeEventArgs

	/// <summary>
	/// Text and tooltip are fixed, while Bounds can be written so that UpdateBoundsRequired
	/// handlers can hand back a rectangle.
	/// </summary>
	public class TzLocalizeEventArgs : EventArgs
    {
		public readonly string Text;
		public readonly string ToolTipText;
		private System.Drawing.Rectangle m_bounds;

		public System.Drawing.Rectangle Bounds
		{
			get { return m_bounds; }
			set { m_bounds = value; }
		}

		public TzLocalizeEventArgs(string Text, string ToolTipText)
		{
			this.Text = Text;
			this.ToolTipText = ToolTipText;
		}
	}
	#endregion

	/// <summary>
	/// Its Text setter rebuilds whatever is assigned: the setup kind, then the text formatted with
	/// the file version as {0} and a fixed product version as {1}, then "(x64)" or "(x86)"
	/// depending on whether the process is 64-bit.
	/// </summary>
	public class TzLocalizationVersionString : TzLocalizationString
	{
		public TzLocalizationVersionString()
			: base(250002, "Version {1}, build {0}")
		{
		}

		/// <value>   
		/// Indicates the text to use in the set method.  
		/// </value>  
		/// <remarks>  
		///  replace part {0} by the version of binary 
		///  replace part {1} by the product version
		/// </remarks>
		public override string Text
		{
			get { return m_text; }
			// Localize assigns through this setter too, so translated text gets the same
			// additions.
			set
			{
				string sText = string.Format("{0} {1} {2}",
					TzTypesSettings.SetupKind,
					TzFormat.CreateText(value, new string[2] { TzUtils.GetFileVersion(), "12.0" }),
					System.Environment.Is64BitProcess == true ? "(x64)" : "(x86)");

				m_text = sText;
				this.OnTextChanged(EventArgs.Empty);
			}
		}
	}

	public static partial class TzLocalization
	{
		/// <summary>The text IDs of the system dialogs: the standard buttons and the directory user list.</summary>
		public enum LocalMessage
		{
			/// <summary>
			/// Reuses the ids of the shared OK and Cancel strings.
			/// </summary>
			BTN_SYSOK = TzLocStrings.BTN_OK,
			BTN_SYSCANCEL = TzLocStrings.BTN_CANCEL,
			TFN_ADUSERS = 284390,
			MSG_NOUSERS = 284391,
			TIT_ERRNOUSERS = 284392,
		}
	}
}
