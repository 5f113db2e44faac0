/*
 * Holds a user group's access rights. Each TzAccessArea has one TzSarInfo in Items, report rights
 * sit in ReportItems, and a TzSarGroup per group area collects its member infos. Init builds all
 * of this from enum attributes. StringToSar deserializes Items and ReportItems, rebuilds the
 * lookups and fills the VAT lock and unlock rights from older data when a string lacks them. The
 * Set...Rights presets rewrite every item and return this for chaining.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IxtaVik
{
	[TzCustomConfigClass]
	public class SaR : IEnumerable
	{
		private const string LegacyGeneralLedgerReportsAccessAreaName = "GENERAL_LEDGER_REPORTS";
		private const string LegacyVatOfficialSavedReportName = "GL_VAT_OFFICIAL_SAVED";

		Dictionary<TzAccessArea, TzSarInfo> dictAccessAreaSar;
		Dictionary<TzReportType, TzSarInfo> dictReportTypeSar;
		Dictionary<TzGroupAccessArea, TzSarGroup> hashGroups;

		List<ITzAccessItem> accessItems;

		ArrayList listItems;
		ArrayList listReportItems;

		public string UserGroupName { get; set; } = string.Empty;
		public int UserGroupID { get; set; }

		public TzSarInfo this[TzAccessArea area]
		{
			// This is a Dictionary lookup, so an unknown area throws KeyNotFoundException instead
			// of returning null.
			get => dictAccessAreaSar[area];
		}

		public TzSarInfo this[TzReportType reportType]
		{
			// dictReportTypeSar stays empty after Init and is filled only by StringToSar, so until
			// then every lookup throws KeyNotFoundException.
			get => dictReportTypeSar[reportType];
		}

		public TzSarGroup this[TzGroupAccessArea groupArea]
		{
			get
			{
				// Unlike the other indexers, this returns null for an unknown group; Init relies
				// on that to create each group only once.
				if (!hashGroups.ContainsKey(groupArea)) return null;
				return hashGroups[groupArea];
			}
		}

		[TzConfigItem]
		public ArrayList Items => listItems;

		[TzConfigItem]
		public ArrayList ReportItems => listReportItems;

		public List<ITzAccessItem> AccessItems => accessItems;

		public SaR()
		{
			Init();
		}

		public SaR(string strSar)
		{
			Init();
			StringToSar(strSar);
		}

		void Init()
		{
			dictAccessAreaSar = new Dictionary<TzAccessArea, TzSarInfo>();
			dictReportTypeSar = new Dictionary<TzReportType, TzSarInfo>();

			listItems = new ArrayList();
			listReportItems = new ArrayList();

			hashGroups = new Dictionary<TzGroupAccessArea, TzSarGroup>();

			accessItems = new List<ITzAccessItem>();

			// Groups are created first so every area added below can find its group.
			foreach (TzGroupAccessArea groupArea in TzAttributProvider.GetEnums(typeof(TzGroupAccessArea)).OfType<TzGroupAccessArea>())
			{
				TzSarGroup sarGropup = this[groupArea];
				if (sarGropup == null)
				{
					sarGropup = TzAttributProvider.GetGroupAccessAreaAttribute(groupArea).sarGroup;
					hashGroups.Add(groupArea, sarGropup);
					accessItems.Add(sarGropup);
				}
			}

			foreach (TzAccessArea area in TzAttributProvider.GetEnums(typeof(TzAccessArea)).OfType<TzAccessArea>())
			{
				TzSarInfo sarInfo = TzAttributProvider.GetAccessAreaAttribute(area).sarInfo;
				// Every area starts with NONE; the same object goes into listItems, the area
				// dictionary, accessItems and its groups.
				sarInfo.access = TzAccessMethod.NONE;
				this.listItems.Add(sarInfo);
				dictAccessAreaSar.Add(area, sarInfo);
				this.accessItems.Add(sarInfo);
				TzSarGroup sarGroup = this[sarInfo.GroupAccessArea];
				if (sarGroup == null) throw new NullReferenceException(nameof(sarGroup));
				sarGroup.Add(sarInfo);
				// Only the direct parent group also receives the area; higher ancestors are not
				// updated here.
				if (sarGroup.ParentGroupArea != TzGroupAccessArea.NONE) this[sarGroup.ParentGroupArea].Add(sarInfo);
			}
			// A fresh rights set allows these four VAT areas even though everything else is NONE.
			this[TzAccessArea.VAT_RETURN].access = TzAccessMethod.ALLOWED;
			this[TzAccessArea.VAT_REVIEW].access = TzAccessMethod.ALLOWED;
			this[TzAccessArea.VAT_REPORT_LOCK].access = TzAccessMethod.ALLOWED;
			this[TzAccessArea.VAT_REPORT_UNLOCK].access = TzAccessMethod.ALLOWED;
		}

		public bool Access(TzAccessArea area)
		{
			return Access(area, TzAccessMethod.ALLOWED);
		}
		public bool Access(TzGroupAccessArea groupArea)
		{
			return Access(groupArea, TzAccessMethod.ALLOWED);
		}
		public bool Access(TzAccessArea area, TzAccessMethod accessMethod)
		{
			var sarInfo = this[area];
			// A null entry gives false; an area missing from the dictionary throws in the indexer
			// before this check.
			return sarInfo == null ? false : sarInfo.Access(accessMethod);
		}
		public bool Access(TzGroupAccessArea groupArea, TzAccessMethod accessMethod)
		{
			var sarGroup = this[groupArea];
			return sarGroup == null ? false : sarGroup.Access(accessMethod);
		}

		/// <summary>
		/// Null or empty input, or any exception during deserializing or re-indexing, gives false.
		/// Any exception is swallowed.
		/// </summary>
		public bool StringToSar(string strSar)
		{
			if (!string.IsNullOrEmpty(strSar))
			{
				try
				{
					TzConfigManager.Deserialize(this, strSar);

					foreach (TzSarInfo item in listItems)
					{
						// Items are keyed by their own area value, so deserialized objects replace
						// the Init entries in the lookup.
						dictAccessAreaSar[(TzAccessArea)item.area] = item;
					}

					foreach (TzSarInfo reportItem in listReportItems)
					{
						dictReportTypeSar[(TzReportType)reportItem.area] = reportItem;
					}

					// Runs after re-indexing so the rights it sets land on the deserialized items.
					ApplyLegacyVatReportRights(strSar);

					return true;
				}
				catch (Exception)
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Only fills VAT_REPORT_LOCK and VAT_REPORT_UNLOCK when the string has no entry for them.
		/// Lock needs INSERT and unlock needs DELETE on REPORTING, the legacy saved official VAT
		/// report and the legacy general ledger reports area. Non-XML input changes nothing.
		/// </summary>
		private void ApplyLegacyVatReportRights(string strSar)
		{
			if (!TryLoadSarXml(strSar, out var xmlDocument))
			{
				return;
			}

			if (!HasSerializedAccessArea(xmlDocument, TzAccessArea.VAT_REPORT_LOCK))
			{
				// Example: REPORTING, GL_VAT_OFFICIAL_SAVED and GENERAL_LEDGER_REPORTS all holding
				// INSERT give ALLOWED; if any lacks INSERT, the Init default becomes NONE.
				this[TzAccessArea.VAT_REPORT_LOCK].access = HasLegacyVatReportRight(xmlDocument, TzAccessMethod.INSERT)
					? TzAccessMethod.ALLOWED
					: TzAccessMethod.NONE;
			}

			if (!HasSerializedAccessArea(xmlDocument, TzAccessArea.VAT_REPORT_UNLOCK))
			{
				this[TzAccessArea.VAT_REPORT_UNLOCK].access = HasLegacyVatReportRight(xmlDocument, TzAccessMethod.DELETE)
					? TzAccessMethod.ALLOWED
					: TzAccessMethod.NONE;
			}
		}

		private static bool HasLegacyVatReportRight(System.Xml.XmlDocument xmlDocument, TzAccessMethod accessMethod)
		{
			return HasSerializedAccessArea(xmlDocument, TzAccessArea.REPORTING, accessMethod) &&
				HasSerializedReportType(xmlDocument, LegacyVatOfficialSavedReportName, accessMethod) &&
				HasSerializedAccessArea(xmlDocument, LegacyGeneralLedgerReportsAccessAreaName, accessMethod);
		}

		private static bool HasSerializedAccessArea(System.Xml.XmlDocument xmlDocument, TzAccessArea area, TzAccessMethod? accessMethod = null)
		{
			return HasSerializedSarInfo(xmlDocument, nameof(Items), area.ToString(), accessMethod);
		}

		private static bool HasSerializedAccessArea(System.Xml.XmlDocument xmlDocument, string areaName, TzAccessMethod? accessMethod = null)
		{
			return HasSerializedSarInfo(xmlDocument, nameof(Items), areaName, accessMethod);
		}

		private static bool HasSerializedReportType(System.Xml.XmlDocument xmlDocument, string reportTypeName, TzAccessMethod? accessMethod = null)
		{
			return HasSerializedSarInfo(xmlDocument, nameof(ReportItems), reportTypeName, accessMethod);
		}

		private static bool HasSerializedSarInfo(System.Xml.XmlDocument xmlDocument, string containerName, string itemName, TzAccessMethod? accessMethod)
		{
			// Matching on local names ignores XML namespaces; the first item under any element
			// named containerName is used.
			var itemNode = xmlDocument.SelectSingleNode($"//*[local-name()='{containerName}']/*[local-name()='{itemName}']");
			if (itemNode == null)
			{
				return false;
			}

			// With no method requested, the item merely being present is enough.
			if (accessMethod == null)
			{
				return true;
			}

			var accessValueNode = itemNode.SelectSingleNode("*[local-name()='accessValue']");
			// A missing or non-integer value attribute counts as no right, even when NONE is
			// requested.
			var accessValueAttribute = accessValueNode?.Attributes?["value"];
			if (accessValueAttribute == null ||
				!int.TryParse(accessValueAttribute.Value, out var accessValue))
			{
				return false;
			}

			var serializedAccessMethod = (TzAccessMethod)accessValue;
			if (accessMethod.Value == TzAccessMethod.NONE)
			{
				return true;
			}

			// Each single method from the filter that is requested but absent from the stored
			// value fails the check. Example: requesting INSERT against a stored SELECT|UPDATE
			// returns false.
			foreach (TzAccessMethod singleAccessMethod in new TzFilter(typeof(TzAccessMethod)).All ^ TzAccessMethod.NONE)
			{
				if (Convert.ToBoolean(singleAccessMethod & accessMethod.Value) &&
					!Convert.ToBoolean(singleAccessMethod & serializedAccessMethod))
				{
					return false;
				}
			}

			return true;
		}

		private static bool TryLoadSarXml(string strSar, out System.Xml.XmlDocument xmlDocument)
		{
			xmlDocument = null;

			if (string.IsNullOrEmpty(strSar))
			{
				return false;
			}

			try
			{
				xmlDocument = new System.Xml.XmlDocument();
				// A parse failure returns false with a null document instead of throwing.
				xmlDocument.LoadXml(strSar);
				return true;
			}
			catch
			{
				xmlDocument = null;
				return false;
			}
		}

		/// <summary>
		/// Serialization errors are swallowed and leave an empty string.
		/// </summary>
		public string SarToString()
		{
			var str = string.Empty;

			try
			{
				str = TzConfigManager.Serialize(this);
			}
			catch (Exception)
			{
			}

			return str;
		}

		public bool IsModuleLicensed(TzAccessModule module)
		{
			return TzAccessModuleHelper.IsModuleLicensed(module);
		}

		public SaR SetAdminRights()
		{
			foreach (TzSarInfo item in Items)
			{
				item.access = TzAccessMethod.ALLOWED;
			}

			foreach (TzSarInfo reportItem in ReportItems)
			{
				reportItem.access = TzAccessMethod.ALLOWED;
			}
			return this;
		}

		public SaR SetPowerUserRights()
		{
			// Security items lose all access, simple items keep NONE or become fully ALLOWED, and
			// the rest get SELECT, INSERT and UPDATE without DELETE.
			foreach (TzSarInfo item in Items)
			{
				if (item.GroupAccessArea == TzGroupAccessArea.SECURITY)
				{
					item.access = TzAccessMethod.NONE;
				}
				else if (item.IsSimple)
				{
					item.access = item.access == TzAccessMethod.NONE ? TzAccessMethod.NONE : TzAccessMethod.ALLOWED;
				}
				else
				{
					item.access = TzAccessMethod.SELECT | TzAccessMethod.INSERT | TzAccessMethod.UPDATE;
				}
			}

			foreach (TzSarInfo reportItem in ReportItems)
			{
				if (reportItem.GroupAccessArea == TzGroupAccessArea.SECURITY)
				{
					reportItem.access = TzAccessMethod.NONE;
				}
				else if (reportItem.IsSimple)
				{
					reportItem.access = reportItem.access == TzAccessMethod.NONE ? TzAccessMethod.NONE : TzAccessMethod.ALLOWED;
				}
				else
				{
					reportItem.access = TzAccessMethod.SELECT | TzAccessMethod.INSERT | TzAccessMethod.UPDATE;
				}
			}
			// These fixed overrides run after the loops, so they win over the per-item rules.
			this[TzAccessArea.DB_BACKUP].access = TzAccessMethod.NONE;
			this[TzAccessArea.DB_RESTORE].access = TzAccessMethod.NONE;
			this[TzAccessArea.VAT_REPORT_LOCK].access = TzAccessMethod.ALLOWED;
			this[TzAccessArea.VAT_REPORT_UNLOCK].access = TzAccessMethod.NONE;
			return this;
		}

		public SaR SetGuestRights()
		{
			// Guests get SELECT on non-simple, non-security items and nothing elsewhere.
			foreach (TzSarInfo item in Items)
			{
				if (item.GroupAccessArea == TzGroupAccessArea.SECURITY)
				{
					item.access = TzAccessMethod.NONE;
				}
				else if (item.IsSimple)
				{
					item.access = TzAccessMethod.NONE;
				}
				else
				{
					item.access = TzAccessMethod.SELECT;
				}
			}
			foreach (TzSarInfo reportItem in ReportItems)
			{
				if (reportItem.GroupAccessArea == TzGroupAccessArea.SECURITY)
				{
					reportItem.access = TzAccessMethod.NONE;
				}
				else if (reportItem.IsSimple)
				{
					reportItem.access = TzAccessMethod.NONE;
				}
				else
				{
					reportItem.access = TzAccessMethod.SELECT;
				}
			}
			this[TzAccessArea.DB_BACKUP].access = TzAccessMethod.NONE;
			this[TzAccessArea.DB_RESTORE].access = TzAccessMethod.NONE;
			this[TzAccessArea.XML_BACKUP].access = TzAccessMethod.NONE;
			this[TzAccessArea.XML_RESTORE].access = TzAccessMethod.NONE;
			this[TzAccessArea.VAT_REPORT_LOCK].access = TzAccessMethod.NONE;
			this[TzAccessArea.VAT_REPORT_UNLOCK].access = TzAccessMethod.NONE;
			return this;
		}

		/// <summary>
		/// Enumeration covers access-area items only, not ReportItems.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return listItems.GetEnumerator();
		}
	}
}
