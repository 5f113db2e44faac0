/*
 * Maps a row of the UserAccount table for Entity Framework while keeping its values in a
 * TzUserAccountDataRow created by CreateRow. The row-backed property accessors each read or write
 * one cell of base.Row, addressed by a TzUserAccountFilter or TzUserAccountFrnFilter member.
 * NotMapped properties live only in that row and are not EF columns. UpdFilter adds several of
 * these foreign cells to the set Import copies by default. Import can also carry over the related
 * UserGroup, the sar string is mirrored by a lazily built SaR object, and GetWaitLoginTime turns
 * the failed-login counter into a lockout delay.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Obbenix.Fa.BuildingBlocks.MasterDB;
using Obbenix.Fa.Shared.Helper;
using IxtaVik;

namespace JalraRex.MasterDB
{
	[Table("UserAccount")]
	public class UserAccount : DBRow
	{
		/// <summary>
		/// Cached SaR parsed from the sar cell. It is null until SaR is first read or sar is set.
		/// </summary>
		private SaR? _sar;

		public UserAccount()
		{
		}

		public UserAccount(DBRow row)
			: base(row)
		{
		}

		public UserAccount(TzDataRow row)
			: base(row)
		{
		}

		public UserAccount(System.Data.DataRow row)
			: base(row)
		{
		}

		/// <summary>
		/// Supplies the concrete row type the base DBRow stores values in; the property accessors
		/// below index into this row.
		/// </summary>
		public override TzDataRow CreateRow()
		{
			return new TzUserAccountDataRow();
		}

		public override TzFilter UpdFilter
		{
			get
			{
				// Extends the base update set with foreign cells: group name, client GUID, dbID,
				// sar, client time and login-try data. An Import without an explicit filter
				// therefore copies these as well.
				return base.UpdFilter | TzUserAccountFrnFilter.userGroupName | TzUserAccountFrnFilter.currClientGUID | TzUserAccountFrnFilter.dbID | TzUserAccountFrnFilter.sar | TzUserAccountFrnFilter.useClientTime | TzUserAccountFrnFilter.loginTryCount | TzUserAccountFrnFilter.loginTryTime;
			}
		}

		public override void Import(TzDataRow row, TzFilter? filter = null)
		{
			if (filter == null)
			{
				filter = UpdFilter;
			}

			// The test reads this account's own dbID, not the incoming row's. When it is set, XOR
			// flips the identity, group FK, dbID, client GUID and sync flags. Starting from the
			// default UpdFilter, which includes dbID and currClientGUID, this takes those two out
			// of the filter passed to base.Import.
			if (!string.IsNullOrEmpty(dbID))
			{
				filter = filter ^ TzUserAccountFilter.TUserAccountid ^ TzUserAccountFilter.userGroupFID ^ TzUserAccountFrnFilter.dbID ^ TzUserAccountFrnFilter.currClientGUID ^ TzUserAccountFrnFilter.syncNeeded;
			}

			base.Import(row, filter);
		}

		public override void Import(DBRow row, TzFilter? filter = null)
		{
			base.Import(row, filter);

			// Only another UserAccount can carry a UserGroup. Its group is wrapped in a new
			// UserGroup instance rather than sharing the source's reference. A null source group
			// leaves this account's UserGroup unchanged.
			if (row is UserAccount)
			{
				UserAccount userAccount = row as UserAccount;
				if (userAccount.UserGroup != null)
				{
					UserGroup = new UserGroup(userAccount.UserGroup);
				}
			}
		}

		[Key]
		[Required]
		[StringLength(30)]
		public string login
		{
			get
			{
				return base.Row[TzUserAccountFilter.login].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.login].Value = value;
			}
		}

		[Required]
		[StringLength(30)]
		public string name
		{
			get
			{
				return base.Row[TzUserAccountFilter.name].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.name].Value = value;
			}
		}

		public int currLocLanguageFID
		{
			get
			{
				return base.Row[TzUserAccountFilter.currLocLanguageFID].IntValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.currLocLanguageFID].Value = value;
			}
		}

		public bool isMobileUser
		{
			get
			{
				return base.Row[TzUserAccountFilter.isMobileUser].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.isMobileUser].Value = value;
			}
		}

		public bool sspi
		{
			get
			{
				return base.Row[TzUserAccountFilter.sspi].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.sspi].Value = value;
			}
		}

		public bool isInactive
		{
			get
			{
				return base.Row[TzUserAccountFilter.isInactive].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.isInactive].Value = value;
			}
		}

		public bool isAutoAssign
		{
			get
			{
				return base.Row[TzUserAccountFilter.isAutoAssign].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.isAutoAssign].Value = value;
			}
		}

		public bool useGroupLicense
		{
			get
			{
				return base.Row[TzUserAccountFilter.useGroupLicense].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.useGroupLicense].Value = value;
			}
		}

		public bool isAPIUser
		{
			get
			{
				return base.Row[TzUserAccountFilter.isAPIUser].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.isAPIUser].Value = value;
			}
		}

		public bool isWebUser
		{
			get
			{
				return base.Row[TzUserAccountFilter.isWebUser].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.isWebUser].Value = value;
			}
		}

		public bool isObbenixUser
		{
			get
			{
				return base.Row[TzUserAccountFilter.isObbenixUser].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.isObbenixUser].Value = value;
			}
		}

		public string userGroupName
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.userGroupName].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.userGroupName].Value = value;
			}
		}

		[Required]
		[StringLength(40)]
		public string installCode
		{
			get
			{
				return base.Row[TzUserAccountFilter.installCode].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.installCode].Value = value;
			}
		}

		[Required]
		[StringLength(256)]
		public string computerName
		{
			get
			{
				return base.Row[TzUserAccountFilter.computerName].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.computerName].Value = value;
			}
		}

		[Required]
		[StringLength(60)]
		public string licenseKey
		{
			get
			{
				return base.Row[TzUserAccountFilter.licenseKey].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.licenseKey].Value = value;
			}
		}

		[Required]
		[StringLength(256)]
		public string licenseName
		{
			get
			{
				return base.Row[TzUserAccountFilter.licenseName].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.licenseName].Value = value;
			}
		}

		[Column(TypeName = "ntext")]
		[Required]
		public string certThumbprint
		{
			get
			{
				return base.Row[TzUserAccountFilter.certThumbprint].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.certThumbprint].Value = value;
			}
		}

		[Required]
		[StringLength(36)]
		public string street
		{
			get
			{
				return base.Row[TzUserAccountFilter.street].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.street].Value = value;
			}
		}

		[Required]
		[StringLength(22)]
		public string zipCode
		{
			get
			{
				return base.Row[TzUserAccountFilter.zipCode].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.zipCode].Value = value;
			}
		}

		[Required]
		[StringLength(22)]
		public string city
		{
			get
			{
				return base.Row[TzUserAccountFilter.city].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.city].Value = value;
			}
		}

		[Required]
		[StringLength(30)]
		public string country
		{
			get
			{
				return base.Row[TzUserAccountFilter.country].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.country].Value = value;
			}
		}

		[Required]
		[StringLength(60)]
		public string businessEMail
		{
			get
			{
				return base.Row[TzUserAccountFilter.businessEMail].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.businessEMail].Value = value;
			}
		}

		[Required]
		[StringLength(60)]
		public string businessEMail2
		{
			get
			{
				return base.Row[TzUserAccountFilter.businessEMail2].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.businessEMail2].Value = value;
			}
		}

		[Required]
		[StringLength(60)]
		public string privateEMail
		{
			get
			{
				return base.Row[TzUserAccountFilter.privateEMail].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.privateEMail].Value = value;
			}
		}

		[Required]
		[StringLength(24)]
		public string businessPhone
		{
			get
			{
				return base.Row[TzUserAccountFilter.businessPhone].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.businessPhone].Value = value;
			}
		}

		[Required]
		[StringLength(24)]
		public string mobilePhone
		{
			get
			{
				return base.Row[TzUserAccountFilter.mobilePhone].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.mobilePhone].Value = value;
			}
		}

		[Required]
		[StringLength(64)]
		public string passHash
		{
			get
			{
				return base.Row[TzUserAccountFilter.passHash].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.passHash].Value = value;
			}
		}

		public DateTime loginTime
		{
			get
			{
				return base.Row[TzUserAccountFilter.loginTime].DateTimeValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.loginTime].Value = value;
			}
		}

		public DateTime syncTime
		{
			get
			{
				return base.Row[TzUserAccountFilter.syncTime].DateTimeValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.syncTime].Value = value;
			}
		}

		[Column(TypeName = "ntext")]
		[Required]
		public string customUserSettings
		{
			get
			{
				return base.Row[TzUserAccountFilter.customUserSettings].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.customUserSettings].Value = value;
			}
		}

		[Required]
		[MaxLength(20)]
		public byte[] salt
		{
			get
			{
				return base.Row[TzUserAccountFilter.salt].BytesValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.salt].Value = value;
			}
		}

		[Column(TypeName = "image")]
		public byte[] config
		{
			get
			{
				return base.Row[TzUserAccountFilter.config].BytesValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.config].Value = value;
			}
		}

		/// <summary>
		/// Navigation to the group whose key matches userGroupName, which itself reads a foreign
		/// cell of the row. This reference is held on the object, not in the row.
		/// </summary>
		[ForeignKey("userGroupName")]
		public virtual UserGroup? UserGroup { get; set; }

		/// <summary>
		/// From here on, the NotMapped properties exist only in the underlying row and are not EF
		/// columns.
		/// </summary>
		[NotMapped]
		public int userID
		{
			get
			{
				return base.Row[TzUserAccountFilter.TUserAccountid].IntValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.TUserAccountid].Value = value;
			}
		}

		[NotMapped]
		public int userGroupFID
		{
			get
			{
				return base.Row[TzUserAccountFilter.userGroupFID].IntValue;
			}
			set
			{
				base.Row[TzUserAccountFilter.userGroupFID].Value = value;
			}
		}

		[NotMapped]
		public Guid currClientGUID
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.currClientGUID].GuidValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.currClientGUID].Value = value;
			}
		}

		[NotMapped]
		public DateTime useClientTime
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.useClientTime].DateTimeValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.useClientTime].Value = value;
			}
		}

		[NotMapped]
		public bool syncNeeded
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.syncNeeded].BooleanValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.syncNeeded].Value = value;
			}
		}

		[NotMapped]
		public string dbID
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.dbID].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.dbID].Value = value;
			}
		}

		[NotMapped]
		public string sar
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.sar].StringValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.sar].Value = value;
				// Refreshes the cached SaR to match the string just stored. Values written to the
				// row by other paths, such as Import, do not refresh a cache that was already
				// built.
				UpdateSar();
			}
		}

		[NotMapped]
		public int loginTryCount
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.loginTryCount].IntValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.loginTryCount].Value = value;
			}
		}

		[NotMapped]
		public DateTime loginTryTime
		{
			get
			{
				return base.Row[TzUserAccountFrnFilter.loginTryTime].DateTimeValue;
			}
			set
			{
				base.Row[TzUserAccountFrnFilter.loginTryTime].Value = value;
			}
		}

		/// <summary>
		/// Built on first read from the current sar cell and reused afterwards until the sar setter
		/// replaces it.
		/// </summary>
		public SaR SaR => _sar ?? (_sar = UpdateSar());

		private SaR UpdateSar()
		{
			_sar = new SaR(sar);
			return _sar;
		}

		public bool IsAdmin
		{
			get
			{
				// Decided by the userGroupName cell alone, through EqualNoCase; the UserGroup
				// navigation is not consulted.
				if (!TzIxtaVikHelper.EqualNoCase(userGroupName, "Administrator"))
				{
					return false;
				}

				return true;
			}
		}

		public bool IsLogin(string value)
		{
			return TzIxtaVikHelper.EqualNoCase(login, value);
		}

		public bool IsDB(string value)
		{
			// A null dbID matches only a null or empty value. An empty but non-null dbID takes the
			// EqualNoCase path instead.
			if (dbID == null)
			{
				return string.IsNullOrEmpty(value);
			}

			return TzIxtaVikHelper.EqualNoCase(dbID, value);
		}

		/// <summary>
		/// Returns the seconds still to wait before the next login. The wait runs for
		/// 2^loginTryCount + 1 seconds after loginTryTime, capped at 366 days. Example:
		/// loginTryCount 3 gives 9 seconds; if the last try was 4 seconds ago the result is 5, and
		/// once 9 seconds have passed it is 0.
		/// </summary>
		public int GetWaitLoginTime()
		{
			// No failed tries means no wait, whatever loginTryTime holds.
			if (loginTryCount == 0)
			{
				return 0;
			}

			// loginTryTime is measured against local time here, so it has to be stored on the same
			// clock for the delay to come out right.
			DateTime now = DateTime.Now;
			double num = Math.Pow(2.0, loginTryCount) + 1.0;
			// The cap is 31,622,400 seconds. From 25 tries on, 2^25 + 1 = 33,554,433 exceeds it,
			// so the wait stops growing.
			double totalSeconds = TimeSpan.FromDays(366.0).TotalSeconds;
			if (num <= 0.0 || num > totalSeconds)
			{
				num = totalSeconds;
			}

			// The int cast drops the fraction, so 0.7 seconds left becomes 0 and counts as no
			// wait.
			int num2 = (int)loginTryTime.AddSeconds(num).Subtract(now).TotalSeconds;
			if (num2 <= 0)
			{
				return 0;
			}

			return num2;
		}
	}
}
