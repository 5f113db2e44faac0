/*
 * Describes one command lock: the command, when it was taken, the user, and the locked command
 * with its Guid. It moves in and out of a DataSet as a single-row table named by TableName. The
 * DataSet constructor fills fields only when Exists finds that table with exactly one row;
 * otherwise every field keeps its default. ToTable and FromTable use the same five columns, so
 * cmdID and lockID are lost in a table round trip; only the copy constructor carries them.
 */
using System;
using System.Data;

namespace IxtaVik
{
	public class CmdLockInfo
	{
		private static string TableName = "LockInfo";

		public TzCommand cmd;
		public DateTime Time = DateTime.MinValue;
		public string user = string.Empty;
		public Guid cmdID = Guid.Empty;
		public Guid lockID = Guid.Empty;
		public TzCommand lockedCMD;
		public Guid lockedCMDGuid = Guid.Empty;

		public CmdLockInfo()
		{
		}
		public CmdLockInfo(CmdLockInfo info)
		{
			lockID = info.lockID;
			cmd = info.cmd;
			Time = info.Time;
			user = info.user;
			cmdID = info.cmdID;
			lockedCMD = info.lockedCMD;
			lockedCMDGuid = info.lockedCMDGuid;
		}
		public CmdLockInfo(DataSet ds)
		{
			if (CmdLockInfo.Exists(ds)) this.FromTable(ds.Tables[TableName]);
		}
		public DataTable ToTable()
		{
			var dt = new DataTable(TableName);
			dt.Columns.Add(new DataColumn(nameof(CmdLockInfo.cmd), typeof(int)));
			dt.Columns.Add(new DataColumn("time", typeof(DateTime)));
			dt.Columns.Add(new DataColumn(nameof(CmdLockInfo.user), typeof(string)));
			dt.Columns.Add(new DataColumn(nameof(CmdLockInfo.lockedCMD), typeof(int)));
			dt.Columns.Add(new DataColumn(nameof(CmdLockInfo.lockedCMDGuid), typeof(Guid)));

			// Values follow the column order above: cmd, time, user, lockedCMD, lockedCMDGuid.
			dt.Rows.Add(new object[] { (int)cmd, Time, user, lockedCMD, lockedCMDGuid });

			return dt;
		}
		public void FromTable(DataTable dt)
		{
			if (dt == null) throw new ArgumentException("DataTable is null");
			else if (dt == null || dt.Rows.Count != 1) throw new ArgumentException("DataTable rows count must be one");

			// The cell holds a boxed int, so it must be unboxed as int first and only then
			// narrowed to ushort for the enum; unboxing straight to another type throws
			// InvalidCastException.
			this.cmd = (TzCommand)(ushort)(int)dt.Rows[0][nameof(CmdLockInfo.cmd)];
			this.Time = (DateTime)dt.Rows[0]["time"];
			this.user = (string)dt.Rows[0][nameof(CmdLockInfo.user)];
			this.lockedCMD = (TzCommand)(ushort)(int)dt.Rows[0][nameof(CmdLockInfo.lockedCMD)];
			this.lockedCMDGuid = (Guid)dt.Rows[0][nameof(CmdLockInfo.lockedCMDGuid)];
		}
		public static bool Exists(DataSet DS)
		{
			return DS.Tables.Contains(CmdLockInfo.TableName) && DS.Tables[CmdLockInfo.TableName].Rows.Count == 1;
		}
		public override string ToString()
		{
			return TzLocalization.CreateText(520128, "Locked command: {0}{x}Time: {1}", TzLocalization.GetEnumText(cmd, false), Time);
		}
		public string ToString(string str)
		{
			return ToString().Replace(System.Environment.NewLine, str);
		}
	}
}
