/*
 * Maps a row of the UserGroup table for Entity Framework, storing every value in a
 * TzUserGroupDataRow from CreateRow with one cell per property. Import uses UpdFilter, which adds
 * the foreign dbID cell, unless another filter is given. When this group already has a dbID, XOR
 * flips the identity, dbID and sync flags, so starting from UpdFilter the dbID is dropped.
 * UserAccount.Import wraps its source's group through the DBRow constructor here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Obbenix.Fa.Shared.Helper;
using IxtaVik;

namespace JalraRex.MasterDB
{
	[Table("UserGroup")]
	public class UserGroup : DBRow
	{
		public UserGroup()
		{
		}

		public UserGroup(DBRow row)
			: base(row)
		{
		}

		public UserGroup(TzDataRow row)
			: base(row)
		{
		}

		public override TzDataRow CreateRow()
		{
			return new TzUserGroupDataRow();
		}

		public override TzFilter UpdFilter
		{
			get
			{
				return base.UpdFilter | TzUserGroupFrnFilter.dbID;
			}
		}

		public override void Import(TzDataRow row, TzFilter? filter = null)
		{
			if (filter == null)
			{
				filter = UpdFilter;
			}

			if (!string.IsNullOrEmpty(dbID))
			{
				filter = filter ^ TzUserGroupFilter.TUserGroupid ^ TzUserGroupFrnFilter.dbID ^ TzUserGroupFrnFilter.syncNeeded;
			}

			base.Import(row, filter);
		}

		[Key]
		[Required]
		[StringLength(20)]
		public string name
		{
			get
			{
				return base.Row[TzUserGroupFilter.name].StringValue;
			}
			set
			{
				base.Row[TzUserGroupFilter.name].Value = value;
			}
		}

		public bool isSystem
		{
			get
			{
				return base.Row[TzUserGroupFilter.isSystem].BooleanValue;
			}
			set
			{
				base.Row[TzUserGroupFilter.isSystem].Value = value;
			}
		}

		[Required]
		[StringLength(128)]
		public string description
		{
			get
			{
				// Returns trimmed text, so padding stored in the cell is hidden from callers; sar
				// below does the same.
				return base.Row[TzUserGroupFilter.description].StringTrimValue;
			}
			set
			{
				base.Row[TzUserGroupFilter.description].Value = value;
			}
		}

		[Column(TypeName = "ntext")]
		[Required]
		public string sar
		{
			get
			{
				return base.Row[TzUserGroupFilter.sar].StringTrimValue;
			}
			set
			{
				base.Row[TzUserGroupFilter.sar].Value = value;
			}
		}

		public DateTime syncTime
		{
			get
			{
				return base.Row[TzUserGroupFilter.syncTime].DateTimeValue;
			}
			set
			{
				base.Row[TzUserGroupFilter.syncTime].Value = value;
			}
		}

		[NotMapped]
		public int userGroupID
		{
			get
			{
				// The group id comes from the row's ID rather than from a named cell.
				return base.Row.ID;
			}
			set
			{
				base.Row.ID = value;
			}
		}

		[NotMapped]
		public string dbID
		{
			get
			{
				return base.Row[TzUserGroupFrnFilter.dbID].StringValue;
			}
			set
			{
				base.Row[TzUserGroupFrnFilter.dbID].Value = value;
			}
		}

		[NotMapped]
		public bool syncNeeded
		{
			get
			{
				return base.Row[TzUserGroupFrnFilter.syncNeeded].BooleanValue;
			}
			set
			{
				base.Row[TzUserGroupFrnFilter.syncNeeded].Value = value;
			}
		}

		public bool IsAdmin
		{
			get
			{
				// Admin status depends only on the group name matching "Administrator" through
				// EqualNoCase.
				if (!TzIxtaVikHelper.EqualNoCase(name, "Administrator"))
				{
					return false;
				}

				return true;
			}
		}
	}
}
