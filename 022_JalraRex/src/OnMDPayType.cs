/*
 * Returns the pay types of the current client through the PayType data view. When ESR is not
 * supported for the client's fiscal year, pay types flagged as foreign are excluded.
 */
using IxtaVik;
using Obbenix.Scan;
using System.Data;

namespace JalraRex {
    class OnMDPayType : SQLTransaction {
        #region Business Rules

        ///<summary>
        /// <I> PARAMETERS TYPE : </I><BR>
        ///	    Input    : Table IN <BR>
        ///	    Output   : Table OUT <BR>
        /// <I> TECHNICAL DETAILS: </I><BR>
        ///   LOCATE THE PAY TYPES OF THE GIVEN CLIENTID/USERID.
        /// </summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI, DataSet ds_in, DataSet ds_out) {
            TzCommandError return_value = TzCommandError.GenericErr;
            TzDBManager db = new TzDBManager(TZ_CI, TzTable.PayType);
            TzDBDataViewManager oDataView = null;
            return_value = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PayType, ref oDataView);
            if (return_value != TzCommandError.NoError) return return_value;

            return_value = oDataView.FillDBManager(db, true);
            if (return_value != TzCommandError.NoError) return return_value;

            DataTable dtPayTypes = null;
            bool esrSupported;
            // The ESR lookup happens before the table is filled, because its result decides
            // whether the extra criterion below is added.
            return_value = IsEsrSupported(TZ_CI, TZ_CI.FiscalYearID, out esrSupported);
            if(return_value != TzCommandError.NoError) return return_value;
            // If ESR is unsupported, only rows whose foreignPayType equals 0 are kept. Otherwise
            // all pay types of the client are returned.
            if(!esrSupported) db.Criteria.Add(TzPayTypeFrnFilter.foreignPayType, TzSQLOperator.Equal, 0, true);
            db.SetParam(TzFieldParam.ClientID, TZ_CI.ClientID);
            // The table is filled from the manager's current state, so the criterion and the
            // ClientID parameter must be set before this call.
            return_value = oDataView.FillDBTable(db, ref dtPayTypes);
            if (return_value != TzCommandError.NoError) return return_value;

            TZ_CI.AddOutTable(dtPayTypes, null);
            return return_value;
        }
        #endregion
    }
}
