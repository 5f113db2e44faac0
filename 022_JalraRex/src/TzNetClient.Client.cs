using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using IxtaVik;
using JalraRex.SqlQueries;
using OPERATOR = IxtaVik.TzSQLOperator;

namespace JalraRex
{
	public partial class TzNetClient : IDisposable, INetClient, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
	{
		internal TzCommandError bllGetFRTreeViewData()
		{
			TzCommandError tzCommandError = CheckOnInputValues(this.ds_in, "FrTree", 1, new object[]
			{
				"clientGUID",
				"System.Guid",
				"dateFrom",
				"System.DateTime",
				"dateUntil",
				"System.DateTime"
			});
			TzCommandError result;
			if (tzCommandError != 0)
			{
				result = tzCommandError;
			}
			else
			{
                Guid guid = (Guid)ds_in.Tables["FrTree"].Rows[0]["clientGUID"];
				DateTime dateTime = (DateTime)ds_in.Tables["FrTree"].Rows[0]["dateFrom"];
				DateTime dateTime2 = (DateTime)ds_in.Tables["FrTree"].Rows[0]["dateUntil"];
				int client_ID;
                ObbenixDB obbenixDB = sqlHelper.FindDB(guid, out client_ID);
				tzCommandError = sqlHelper.InitSQL(obbenixDB, null, true, null, new bool?(false), false, true, null, true, false, null, false, null);
				if (tzCommandError != 0)
				{
					result = tzCommandError;
				}
				else
				{
					DataTable dataTable;
					tzCommandError = this.GetMonthlyAccountBalances(client_ID, dateTime, dateTime2, false, out dataTable);
					if (tzCommandError != 0)
					{
						result = tzCommandError;
					}
					else
					{
						this.AddOutTable(dataTable, null, true);
						result = tzCommandError;
					}
				}
			}
			return result;
		}
        public TzCommandError GetMonthlyAccountBalances(int clientID, DateTime dateFrom, DateTime dateUntil, bool useDataView, out DataTable dtCOATreeView)
        {
            TzCommandError tzCommandError;
            TzDBManager tzDBManager = new TzDBManager(this, false, null);
            dtCOATreeView = new DataTable("COATreeView");
            dtCOATreeView.Columns.Add("code", typeof(string));
            dtCOATreeView.Columns.Add("name", typeof(string));
            dtCOATreeView.Columns.Add("name2", typeof(string));
            dtCOATreeView.Columns.Add("balance", typeof(decimal));
            dtCOATreeView.Columns.Add("balanceCF", typeof(decimal));
            dtCOATreeView.Columns.Add("average", typeof(decimal));
            dtCOATreeView.Columns.Add("average2", typeof(decimal));
            dtCOATreeView.Columns.Add("difference", typeof(decimal));
            DataTable dataTable = null;
            tzDBManager.Table = TzTable.Account;
            tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzAccountFilter.ID | TzAccountFilter.AccTypeFID | TzAccountFilter.Code;
            tzDBManager.FrnFlt = tzDBManager.FrnFlt.Empty | TzAccountFrnFilter.StartingBalance;
            tzDBManager.Criteria.Add(TzAccountFrnFilter.ClientID, OPERATOR.equal, clientID, true);
            tzCommandError = tzDBManager.dbSelect(out dataTable);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            DataTable dataTable2 = null;
            tzCommandError = Balance.dbGetMonthlyAccountBalances(this, ref dataTable2, this.TableRowsToList(dataTable, "accountID"), dateFrom, dateUntil);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            tzDBManager.Table = TzTable.FiscalYear;
            tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzFiscalYearFilter.ID | TzFiscalYearFilter.FromDate | TzFiscalYearFilter.ToDate;
            tzDBManager.Criteria.Add(TzFiscalYearFilter.ClientID, OPERATOR.equal, clientID, true);
            tzDBManager.Criteria.Add(TzFiscalYearFilter.FromDate, OPERATOR.lessThanOrEqual, dateFrom, true);
            tzDBManager.Order.Add(TzFiscalYearFilter.FromDate);
            DataTable dataTable3;
            tzCommandError = tzDBManager.dbSelect(out dataTable3);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            dataTable.Columns.Add("balance", typeof(decimal));
            dataTable.Columns.Add("balanceCF", typeof(decimal));
            dataTable.Columns.Add("average", typeof(decimal));
            dataTable.Columns.Add("average2", typeof(decimal));
            dataTable.Columns.Add("difference", typeof(decimal));
            DataTable dataTable4 = null;
            ArrayList arrayList = new ArrayList();
            foreach (object obj in dataTable.Rows)
            {
                DataRow dataRow = (DataRow)obj;
                if ((int)dataRow["accTypeFID"] == 1 || (int)dataRow["accTypeFID"] == 2)
                {
                    arrayList.Add((int)dataRow["accountID"]);
                }
            }
            tzCommandError = TzReportCalculator.GetAccountsBalance(this, clientID, arrayList, dateFrom, dateFrom, true, false, useDataView, ref dataTable4);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            List<string> list = new List<string>();
            list.AddRange(new string[]
            {
                "balance",
                "balanceCF",
                "average",
                "average2",
                "difference"
            });
            List<string> list2 = new List<string>();
            int num = (dateUntil.Year - dateFrom.Year) * 12 + (dateUntil.Month - dateFrom.Month) + 1;
            decimal num2;
            decimal num3;
            decimal num4;
            decimal num8;
            foreach (object obj2 in dataTable.Rows)
            {
                DataRow dataRow2 = (DataRow)obj2;
                TzDataRow tzDataRow = new TzDataRow(dataRow2);
                DataRow[] array = dataTable2.Select("accountFID = " + tzDataRow.PKey.IntValue.ToString(), "year, month");
                num2 = 0.0m;
                num3 = 0.0m;
                num4 = 0.0m;
                decimal num5 = 0.0m;
                if ((int)dataRow2["accTypeFID"] == 2 || (int)dataRow2["accTypeFID"] == 1)
                {
                    DataRow[] array2 = dataTable4.Select("accountID = " + tzDataRow.PKey.IntValue.ToString());
                    if (array2.Length != 0)
                    {
                        num2 = (decimal)array2[0]["balanceCF"];
                    }
                }
                else
                {
                    num2 = TzStartingBalanceResolver.ResolveNominalSeed(
                        (TzAccountTypeEnum)(int)dataRow2["accTypeFID"],
                        (decimal)dataRow2["startingBalance"],
                        dataTable3.Rows.Count == 0);
                }
                if ((int)dataRow2["accTypeFID"] == 2 || (int)dataRow2["accTypeFID"] == 3)
                {
                    num2 = -num2;
                }
                num3 = num2;
                num5 = num2;
                DateTime dateTime = new DateTime(dateFrom.Year, dateFrom.Month, 1);
                DateTime dateTime2 = new DateTime(dateUntil.Year, dateUntil.Month, 1);
                int num7 = 0;
                num4 = 0.0m;
                DataRow dataRow3 = null;
                while (dateTime <= dateTime2)
                {
                    string text = string.Format("{0}.{1}", dateTime.Year, dateTime.Month);
                    if (!list2.Contains(text))
                    {
                        list2.Add(text);
                        dataTable.Columns.Add(text, typeof(decimal));
                        dtCOATreeView.Columns.Add(text, typeof(decimal));
                    }
                    dataRow3 = null;
                    if (num7 < array.Length)
                    {
                        dataRow3 = array[num7];
                        if ((int)dataRow3["year"] == dateTime.Year && (int)dataRow3["month"] == dateTime.Month)
                        {
                            num7++;
                        }
                        else
                        {
                            dataRow3 = null;
                        }
                    }
                    if (dataRow3 != null)
                    {
                        if ((int)dataRow2["accTypeFID"] == 2 || (int)dataRow2["accTypeFID"] == 3)
                        {
                            num2 -= (decimal)dataRow3["amount"];
                        }
                        else
                        {
                            num2 += (decimal)dataRow3["amount"];
                        }
                    }
                    dateTime = dateTime.AddMonths(1);
                    num4 += num2;
                    dataRow2[text] = num2;
                }
                num4 = (num4 + num3) / (decimal)(num + 1);
                num8 = num2 - num5;
                dataRow2["balance"] = num2;
                dataRow2["balanceCF"] = num3;
                dataRow2["average"] = num4;
                dataRow2["average2"] = num8 / 2m;
                dataRow2["difference"] = num8;
            }
            TzDataTable tzDataTable = null;
            tzDBManager.Table = TzTable.COA;
            tzDBManager.SelFlt = tzDBManager.SelFlt.All;
            tzDBManager.Criteria.Add(TzCOAFilter.ClientID, OPERATOR.equal, clientID, true);
            tzDBManager.Criteria.Add(TzCOAFilter.MainYN, OPERATOR.equal, true, true);
            tzCommandError = tzDBManager.dbSelect(out tzDataTable);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            list.AddRange(list2);
            string[] columnNames = list.ToArray();
            TzNetClient.COAItemManager coaitemManager = new TzNetClient.COAItemManager(this, columnNames);
            tzCommandError = coaitemManager.BuildCOA(new int[]
            {
                tzDataTable.Rows[0][TzCOAFilter.ID].IntValue
            }, dataTable, dataTable.Copy());
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            Hashtable ht = new Hashtable();
            foreach (TzNetClient.COAItem item in coaitemManager.TopLevelItems)
            {
                this.AddItem(item, ht, dtCOATreeView, columnNames);
            }
            foreach (object obj3 in dtCOATreeView.Rows)
            {
                DataRow dataRow4 = (DataRow)obj3;
                dataRow4["difference"] = (decimal)dataRow4["balance"] - (decimal)dataRow4["balanceCF"];
                dataRow4["average2"] = (decimal)dataRow4["difference"] / 2m;
                decimal d = 0.0m;
                foreach (string columnName in list2)
                {
                    d += (decimal)dataRow4[columnName];
                }
                dataRow4["average"] = (d + (decimal)dataRow4["balanceCF"]) / (decimal)(num + 1);
            }
            return TzCommandError.sqlNoError;
        }
        private void AddItem(TzNetClient.COAItem item, Hashtable ht, DataTable dt, string[] columnNames)
		{
			DataRow dataRow = null;
			if (item.Type != TzTreeItemType.group)
			{
				dataRow = dt.NewRow();
				dt.Rows.Add(dataRow);
				dataRow["code"] = item.Code;
				dataRow["name"] = item.Name;
				dataRow["name2"] = item.Name2;
				foreach (string columnName in columnNames)
				{
					dataRow[columnName] = ((item.Type == TzTreeItemType.account) ? ((TzNetClient.COAAccountItem)item).NotMirroredBalanceItems[columnName] : item.BalanceItems[columnName]);
				}
				foreach (TzNetClient.COAItem item2 in item.Items)
				{
					this.AddItem(item2, ht, dt, columnNames);
				}
			}
		}
		internal TzCommandError bllGetProjectList()
		{
			TzCommandError tzCommandError;
			new TzDBManager(this, false, null);
			DataTable dataTable = null;
			tzCommandError = this.GetCostCenterTable(false, new bool?(true), true, ref dataTable);
			TzCommandError result;
			if (tzCommandError != TzCommandError.sqlNoError)
			{
				result = tzCommandError;
			}
			else
			{
				this.ds_out.Tables.Add(dataTable);
				result = TzCommandError.sqlNoError;
			}
			return result;
		}
		internal TzCommandError bllSaveProject()
		{
			TzCommandError tzCommandError = this.CheckOnInputValues(this.ds_in, "CostCenter", 1, new object[]
			{
				"costCenterID",
				"System.Int32",
				"code",
				"System.String",
				16,
				1,
				"name",
				"System.String",
				64,
				"comment",
				"System.String",
				128,
				"startDate",
				"System.DateTime",
				"endDate",
				"System.DateTime"
			});
			TzCommandError result;
			if (tzCommandError != TzCommandError.sqlNoError)
			{
				result = tzCommandError;
			}
			else
			{
				DataTable dataTable = this.ds_in.Tables["CostCenter"];
				TzDBManager tzDBManager = new TzDBManager(this, false, null);
				int num = 0;
				TzDataRow tzDataRow = new TzDataRow(TzTable.CostCenter);
				tzDataRow.Import(dataTable.Rows[0], false);
				tzDataRow[TzCostCenterFilter.ReadOnlyYN].Value = true;
				if (tzDataRow[TzCostCenterFilter.WorkHoursYN].BooleanValue)
				{
					result = TzCommandError.costCenterTypeOfAccountNotSet;
				}
				else
				{
					tzDBManager.Table = TzTable.CostCenter;
					tzDBManager.SelFlt = tzDBManager.SelFlt.All;
					tzDBManager.Criteria.Add(TzCostCenterFilter.ClientID, OPERATOR.equal, this.ClientID, true);
					tzDBManager.Criteria.Add(TzCostCenterFilter.Code, OPERATOR.equal, tzDataRow[TzCostCenterFilter.Code].StringTrimValue, true);
					tzDBManager.Criteria.Add(TzCostCenterFilter.ID, OPERATOR.notEqual, tzDataRow[TzCostCenterFilter.ID].IntValue, true);
					tzCommandError = tzDBManager.dbCount(out num);
					if (tzCommandError != TzCommandError.sqlNoError)
					{
						result = tzCommandError;
					}
					else if (num > 0)
					{
						result = TzCommandError.costCenterIDNotUnique;
					}
					else
					{
						if (tzDataRow.PKey.IntValue != -1)
						{
							tzDBManager.Table = TzTable.Posting;
							tzDBManager.SelFlt = tzDBManager.SelFlt.All;
							tzDBManager.Criteria.Add(TzPostingFilter.CostCenterFID, OPERATOR.equal, tzDataRow.PKey.IntValue, true);
							tzDBManager.Criteria.BeginGroup();
							tzDBManager.Criteria.Add(TzPostingFrnFilter.DocumentDate, OPERATOR.lessThan, tzDataRow[TzCostCenterFilter.MinDate].DateValue, true);
							tzDBManager.Criteria.GroupOperator(TzSQLGroupOperator.or);
							tzDBManager.Criteria.Add(TzPostingFrnFilter.DocumentDate, OPERATOR.greaterThan, tzDataRow[TzCostCenterFilter.MaxDate].DateValue, true);
							tzDBManager.Criteria.EndGroup();
							tzDBManager.Criteria.Add(TzPostingFrnFilter.NotDeletedYN, OPERATOR.equal, false, true);
							tzCommandError = tzDBManager.dbCount(out num);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								return tzCommandError;
							}
							if (num > 0)
							{
								return TzCommandError.costCenterDatesDontMatch;
							}
						}
						tzDataRow[TzCostCenterFilter.ClientID].Value = this.ClientID;
						tzDBManager.Table = TzTable.CostCenter;
						tzDBManager.DataRow = tzDataRow;
						tzDBManager.SelFlt = tzDBManager.SelFlt.All;
						tzDBManager.FrnFlt = (tzDBManager.FrnFlt.Empty | TzCostCenterFrnFilter.DataString);
						if (tzDataRow.PKey.IntValue != -1)
						{
							if (!this.Access(TzAccessMethod.saving))
							{
								return TzCommandError.accessDenied;
							}
							tzDBManager.UpdFlt = tzDBManager.UpdFlt.All ^ TzCostCenterFilter.ID ^ TzCostCenterFilter.ClientID;
							tzDBManager.Criteria.Add(TzCostCenterFilter.ID, OPERATOR.equal, tzDataRow.PKey.IntValue, true);
							tzCommandError = tzDBManager.dbUpdate(out dataTable);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								return tzCommandError;
							}
						}
						else
						{
							if (!this.Access(TzAccessMethod.inserting))
							{
								return TzCommandError.accessDenied;
							}
							tzCommandError = tzDBManager.dbInsert(out dataTable);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								return tzCommandError;
							}
						}
						if (tzCommandError != TzCommandError.sqlNoError)
						{
							result = tzCommandError;
						}
						else
						{
							tzCommandError = this.CheckIsInactiveCostCenter(tzDataRow.ID);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								result = tzCommandError;
							}
							else
							{
								this.ds_out.Tables.Add(dataTable);
								result = TzCommandError.sqlNoError;
							}
						}
					}
				}
			}
			return result;
		}
		internal TzCommandError bllDeleteProject()
		{
			TzCommandError tzCommandError = this.CheckOnInputValues(this.ds_in, "CostCenter", -1, new object[]
			{
				"costCenterID",
				"System.Int32"
			});
			TzCommandError result;
			if (tzCommandError != TzCommandError.sqlNoError)
			{
				result = tzCommandError;
			}
			else
			{
				DataTable dataTable = this.ds_in.Tables["CostCenter"];
				TzRemover tzRemover = new TzRemover(dataTable);
				tzCommandError = tzRemover.Remove(this, this.ds_out);
				if (tzCommandError != TzCommandError.sqlNoError)
				{
					result = tzCommandError;
				}
				else
				{
					this.ds_out.Tables.Add(dataTable.Copy());
					result = TzCommandError.sqlNoError;
				}
			}
			return result;
		}
		internal TzCommandError bllGetClientList()
		{
			TzDataTable tzDataTable = null;
			if (this.IsSysLogin)
			{
				tzDataTable = TzDataTable.FromList(sqlHelper.ClientCache.Clients, "Client");
				DataTable dataTable = tzDataTable.Export(TzFilter.EmptyFilter | TzClientFilter.LastChangedAT | TzClientFilter.ClientName | TzClientFilter.LastChangedOnDevice | TzClientFilter.LastChangedBy | TzClientFrnFilter.DataString | TzClientFilter.ClientGUID | TzClientFrnFilter.LicPermitStartDateAT | TzClientFrnFilter.LicPermitEndDateAT | TzClientFrnFilter.LicPermitIntervalAT | TzClientFrnFilter.LicRecheckInDaysAT | TzClientFrnFilter.LicRecheckIntervalAT);
				foreach (object obj in dataTable.Rows)
				{
					DataRow dataRow = (DataRow)obj;
					Guid clientGuid = dataRow.GetSafeValue(TzClientFilter.ClientGUID, Guid.Empty);
					IEnumerable<TzDataRow> userClients = from uc in sqlHelper.UserClientCache.UserClients
					where uc[TzUserClientFrnFilter.ClientGuid].GuidValue == clientGuid
					select uc;
					dataRow.SetField<int>("useDmsCount", this.GetLicenseItems(userClients, TzUserClientFilter.DmsLicAT));
					dataRow.SetField<int>("useObbenixScanCount", this.GetLicenseItems(userClients, TzUserClientFilter.ScanLicAT));
					dataRow.SetField<int>("useObbenixArchiveCount", this.GetLicenseItems(userClients, TzUserClientFilter.ArchiveLicAT));
					dataRow.SetField<int>("useDocuwareCount", this.GetLicenseItems(userClients, TzUserClientFilter.DocuwareAT));
					dataRow.SetField<int>("useEInvoiceCount", this.GetLicenseItems(userClients, TzUserClientFilter.EInvoiceLicAT));
				}
				this.AddOutTable(dataTable, null, true);
			}
			else
			{
				tzDataTable = this.GetUserClients();
				this.AddOutTable(tzDataTable);
			}
			return this.err;
		}
		private int GetLicenseItems(IEnumerable<TzDataRow> userClients, TzUserClientFilter field)
		{
			return userClients.Where((uc) => uc[field].BooleanValue).Select((uc) => uc[TzUserClientFrnFilter.DeviceID].StringTrimValue).Distinct().Count();
		}
		internal TzDataTable GetUserClients()
		{
			IEnumerable<TzDataRow> source = from i in sqlHelper.UserClientCache.UserClients
			where i[TzUserClientFrnFilter.Login].StringTrimValue.EqualNoCase(this.Login, false)
			select i;
			HashSet<Guid> hashSet = new HashSet<Guid>();
			List<TzDataRow> list = new List<TzDataRow>();
			TzDataRow tzDataRow = null;
			DateTime t = DateTime.MinValue;
			using (IEnumerator<TzDataRow> enumerator = source.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TzDataRow tzDataRow2 = enumerator.Current;
					Guid guidValue = tzDataRow2[TzUserClientFrnFilter.ClientGuid].GuidValue;
					if (hashSet.Add(guidValue))
					{
						TzDataRow tzDataRow3 = (TzDataRow)sqlHelper.ClientCache[guidValue].Clone();
						if (tzDataRow == null || t < tzDataRow2[TzUserClientFilter.LastChangedAT].DateTimeValue)
						{
							t = tzDataRow2[TzUserClientFilter.LastChangedAT].DateTimeValue;
							tzDataRow = tzDataRow3;
						}
						tzDataRow3[TzClientFrnFilter.LoginAsDefaultYN].Value = false;
						tzDataRow3[TzClientFrnFilter.ObbenixScanYN].Value = ((tzDataRow2 == null) ? false : tzDataRow2[TzUserClientFilter.ScanLicAT].Value);
						tzDataRow3[TzClientFrnFilter.EInvoiceLicYN].Value = ((tzDataRow2 == null) ? false : tzDataRow2[TzUserClientFilter.EInvoiceLicAT].Value);
						tzDataRow3[TzClientFrnFilter.ObbenixArchiveYN].Value = ((tzDataRow2 == null) ? false : tzDataRow2[TzUserClientFilter.ArchiveLicAT].Value);
						tzDataRow3[TzClientFrnFilter.DmsLicYN].Value = ((tzDataRow2 == null) ? false : tzDataRow2[TzUserClientFilter.DmsLicAT].Value);
						tzDataRow3[TzClientFrnFilter.DocuwareYN].Value = ((tzDataRow2 == null) ? false : tzDataRow2[TzUserClientFilter.DocuwareAT].Value);
						tzDataRow3[TzClientFrnFilter.DispensToWorkYN].Value = (tzDataRow3[TzClientFilter.LicPermitYN].IntValue != 0 || tzDataRow3[TzClientFrnFilter.ObbenixScanYN].BooleanValue || tzDataRow3[TzClientFrnFilter.EInvoiceLicYN].BooleanValue);
						list.Add(tzDataRow3);
					}
				}
			}
			if (tzDataRow != null)
			{
				tzDataRow[TzClientFrnFilter.LoginAsDefaultYN].Value = true;
			}
			list.Sort((x, y) => x[TzClientFilter.ClientName].StringTrimValue.CompareTo(y[TzClientFilter.ClientName].StringTrimValue));
			return TzDataTable.FromList(list, "Client");
		}
		internal TzCommandError GetClientUsers()
		{
			DataTable dataTable;
			TzCommandError clientUsers = this.GetClientUsers(this, this.ClientID, out dataTable);
			TzCommandError result;
			if (clientUsers != TzCommandError.sqlNoError)
			{
				result = clientUsers;
			}
			else
			{
				this.AddOutTable(dataTable, null, true);
				result = TzCommandError.sqlNoError;
			}
			return result;
		}
		internal void GetDBStoragesAndClients(string login, out List<TzDataRow> clients, out List<ObbenixDB> dbStorages, out List<string> instances)
		{
			clients = new List<TzDataRow>();
			dbStorages = new List<ObbenixDB>();
			instances = new List<string>();
			HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			HashSet<string> seenDatabaseKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			bool isAdmin = sqlHelper.UserService.GetUser(login, false, true).IsAdmin;
			HashSet<Guid> hashSet2 = new HashSet<Guid>();
			foreach (TzDataRow tzDataRow in sqlHelper.UserClientCache.UserClients.FindAll((TzDataRow x) => x[TzUserClientFrnFilter.Login].StringTrimValue.EqualNoCase(login, false)))
			{
				hashSet2.Add(tzDataRow[TzUserClientFrnFilter.ClientGuid].GuidValue);
			}
			foreach (TzDataRow tzDataRow2 in sqlHelper.ClientCache.Clients.OrderBy((TzDataRow c) => c[TzClientFrnFilter.DataString].StringTrimValue))
			{
				if (hashSet2.Contains(tzDataRow2[TzClientFilter.ClientGUID].GuidValue))
				{
					clients.Add(tzDataRow2);
				}
			}
			clients = clients.OrderBy((TzDataRow c) => c[TzClientFilter.ClientName].StringTrimValue).ToList();
			List<string> list;
			if (isAdmin)
			{
				list = InstanceSettings.GetDatabases(true, false, false).Select((ObbenixDB db) => db.ID).ToList();
			}
			else
			{
				list = (from s in (from c in clients select c[TzClientFrnFilter.DataString].StringTrimValue).OrderBy((string s) => s)
				select s).ToList();
			}
			foreach (string idA in list)
			{
				if (!seenDatabaseKeys.Contains(idA))
				{
					seenDatabaseKeys.Add(idA);
					ObbenixDB obbenixDB = InstanceSettings.DBSettings.Databases.Where((ObbenixDB x) => x.ID == idA).FirstOrDefault<ObbenixDB>();
					if (obbenixDB != null && !hashSet.Contains(obbenixDB.Instance))
					{
						hashSet.Add(obbenixDB.Instance);
						ObbenixDB item = new ObbenixDB(obbenixDB, false, false)
						{
							Database = string.Empty
						};
						dbStorages.Add(item);
					}
					if (obbenixDB != null)
					{
						dbStorages.Add(obbenixDB);
					}
				}
			}
			if (dbStorages.Count == 0 && isAdmin)
			{
				foreach (ObbenixSQLServer obbenixSQLServer in InstanceSettings.DBSettings.Servers)
				{
					ObbenixDB item2 = new ObbenixDB
					{
						Instance = obbenixSQLServer.Name,
						Login = obbenixSQLServer.Login,
						Password = obbenixSQLServer.Password,
						Database = string.Empty
					};
					dbStorages.Add(item2);
					hashSet.Add(obbenixSQLServer.Name);
				}
			}
			foreach (string item3 in from v in hashSet
			orderby v
			select v)
			{
				instances.Add(item3);
			}
		}
		internal TzCommandError GetDBStoragesAndClients()
		{
			List<TzDataRow> list;
			List<ObbenixDB> list2;
			List<string> list3;
			this.GetDBStoragesAndClients(Login, out list, out list2, out list3);
			DataTable dataTable = this.ds_out.Tables.Add("DB");
			dataTable.Columns.Add("instance", typeof(string));
			dataTable.Columns.Add("database", typeof(string));
			DataTable dataTable2 = this.ds_out.Tables.Add("Instance");
			dataTable2.Columns.Add("name", typeof(string));
			TzFilter filter = TzFilter.EmptyFilter | TzClientFilter.ClientID | TzClientFilter.ClientName | TzClientFilter.BPSystemYN | TzClientFilter.ClientGUID | TzClientFrnFilter.DataString;
			DataTable dataTable3 = new TzDataTable(TzTable.Client).Export(filter);
			this.AddOutTable(dataTable3, null, true);
			foreach (TzDataRow tzDataRow in list)
			{
				tzDataRow.ExportToDataRow(dataTable3, filter, -1);
			}
			foreach (string text in list3)
			{
				dataTable2.Rows.Add(new object[]
				{
					text
				});
			}
			foreach (ObbenixDB obbenixDB in list2)
			{
				dataTable.Rows.Add(new object[]
				{
					obbenixDB.Instance,
					obbenixDB.Database
				});
			}
			return this.err;
		}
	}
}
