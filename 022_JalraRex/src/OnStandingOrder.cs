/*
 * Static command handlers for the StandingOrder table, each taking the request object TZ_CI,
 * reading input from its ds_in and passing results back through its output tables. GetList runs a
 * data-view query restricted to TZ_CI.ClientID. Save imports the input rows as inserts or updates.
 * Delete removes the input rows. Get returns either one stored row or a blank row, depending on
 * the input ID. Every step returns a TzCommandError, and each handler stops at the first result
 * other than OK and passes it back unchanged.
 */
using System.Collections.Generic;

using System.Data;

using System.Xml.Serialization;
using System.ServiceModel;

using IxtaVik;
using JalraRex.Globals;

namespace JalraRex
{
    internal class OnStandingOrder
    {
        // GetList
        //
        internal static TzCommandError GetList(TzNetClient TZ_CI)
        {
            TzCommandError _Error = TzCommandError.OK;
            DataSet _DataSet_In = TZ_CI.ds_in;
            DataSet _DataSet_Out = TZ_CI.ds_out;

            TzDBDataViewManager _DBDataViewManager = null;
            // The view manager is handed back through the ref argument, and the same instance
            // later prepares the DB manager and runs its query.
            _Error = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.OnStandingOrderDataViews, ref _DBDataViewManager);
            if (_Error != TzCommandError.OK)
                return _Error;

            TzDBManager _DBManager = new TzDBManager(TZ_CI, TzTable.StandingOrder);
            DataTable _dtTable = null;


            _Error = _DBDataViewManager.FillDBManager(_DBManager);
            if (_Error != TzCommandError.OK)
                return _Error;


            // This criterion is added after FillDBManager has prepared the manager and before
            // FillDBTable runs, so only rows whose standingOrderFilter_1 equals TZ_CI.ClientID are
            // listed.
            _DBManager.Criteria.Add(
                TzStandingOrderFilter.standingOrderFilter_1,
                TzSQLOperator.Equal,
                TZ_CI.ClientID);

            _Error = _DBDataViewManager.FillDBTable(_DBManager, ref _dtTable);
            if (_Error != TzCommandError.OK)
                return _Error;


            TZ_CI.AddOutTable(_dtTable);

            return _Error;
        }

        // Save
        //
        internal static TzCommandError Save(TzNetClient TZ_CI)
        {
            TzCommandError _Error = TzCommandError.OK;

            // XOR with the full TzStandingOrderFilter set leaves out standingOrderFilter_1, so
            // validation covers every other filter.
            _Error = TzDataManager.CheckInputValues(
                TZ_CI,
                TzTable.StandingOrder,
                1,
                new TzFilter(typeof(TzStandingOrderFilter)).All ^ TzStandingOrderFilter.standingOrderFilter_1);
            if (_Error != TzCommandError.OK)
                return _Error;

            DataTable _DataTable = TZ_CI.GetDataTableIn(TzTable.StandingOrder);

            using (DataSet _DataSet = new DataSet())
            {
                // A DataTable can belong to only one DataSet, and the input table already belongs
                // to ds_in, so adding it directly would throw; a copy is imported instead.
                _DataSet.Tables.Add(_DataTable.Copy());
                TzDataManager _DataManager = new TzDataManager(TZ_CI);
                // The using block disposes the temporary DataSet even when Import fails and the
                // method returns early.
                _Error = _DataManager.Import(TzImportKind.InsertUpdate, TzFilter.EmptyFilter | TzTable.StandingOrder, _DataSet);
                if (_Error != TzCommandError.OK)
                    return _Error;
            }

            return _Error;
        }

        // Delete
        //
        internal static TzCommandError Delete(TzNetClient TZ_CI)
        {
            TzCommandError _Error;
            _Error = TzDataManager.CheckInputValues(
                TZ_CI,
                TzTable.StandingOrder,
                -1,
                TzFilter.EmptyFilter | TzStandingOrderFilter.standingOrderFilter_0);
            if (_Error != TzCommandError.OK)
                return _Error;

            string _Name = TzTableProvider.Instance.GetTableName(TzTable.StandingOrder);
            // The remover works on the StandingOrder input table, looked up by its provider name,
            // and writes its result into ds_out.
            TzRemover _Remover = new TzRemover(TZ_CI.ds_in.Tables[_Name]);
            _Error = _Remover.Remove(TZ_CI, TZ_CI.ds_out);
            return _Error;
        }

        // Get
        //
        internal static TzCommandError Get(TzNetClient TZ_CI)
        {
            TzCommandError _Error;

            _Error = TzDataManager.CheckInputValues(
                TZ_CI,
                TzTable.StandingOrder,
                1,
                TzFilter.EmptyFilter | TzStandingOrderFilter.standingOrderFilter_0);
            if (_Error != TzCommandError.OK)
                return _Error;

            string _Name = TzTableProvider.Instance.GetTableName(TzTable.StandingOrder);
            // Only the first input row is read, so its ID decides whether an existing row or a
            // blank row is returned.
            int _IDAuto = new TzDataRow(TZ_CI.ds_in.Tables[_Name].Rows[0]).ID;


            TzDBManager _DBManager = new TzDBManager(TZ_CI);
            DataTable _StandingOrder = null;

            // An ID of -1 asks for a new record; any other ID must match a stored row, or
            // StandingOrderNotFound is returned.
            if (_IDAuto != -1)
            {
                _DBManager.Table = TzTable.StandingOrder;
                _DBManager.SelFlt = _DBManager.SelFlt.All;
                _DBManager.Criteria.Add(TzStandingOrderFilter.standingOrderFilter_0, TzSQLOperator.Equal, _IDAuto);
                _Error = _DBManager.dbSelect(out _StandingOrder);
                if (_Error != TzCommandError.OK)
                    return _Error;

                if (_StandingOrder.Rows.Count == 0)
                    return TzCommandError.StandingOrderNotFound;
            }
            else
            {
                // A default row is exported as a one-row table, so the caller gets a template with
                // the full StandingOrder layout.
                TzDataRow _NewRow = new TzDataRow(TzTable.StandingOrder);
                _StandingOrder = _NewRow.ExportToDataTable();
            }

            TZ_CI.AddOutTable(_StandingOrder);

            return _Error;
        }
    }
}
