/*
 * Data view manager for zip codes. Along with the base schema, its schema output carries a table
 * of the client's country Code2 values, sorted by Code2.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal class TzZipCodeDVManager : TzDBDataViewManager
    {
        internal TzZipCodeDVManager(TzNetClient TZ_CI): base(TZ_CI)
        {
        }

        protected override TzDataViewEnum DataViewType
        {
            get { return TzDataViewEnum.ZipCode; }
        }

        internal override TzCommandError FillSchema()
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, false, null);
            
            TzCommandError error = base.FillSchema();
            if (error != TzCommandError.NoError)
            {
                return error;
            }

            // Only the Code2 column is selected, for the current client's rows, and a select error
            // leaves the country table out of the output.
            dbm.Table = TzTable.Country;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCountryFilter.Code2;
            dbm.Criteria.Add(TzCountryFilter.ClientGuid, TzSQLOperator.Equals, TZ_CI.ClientID);
            dbm.Order.Add(TzCountryFilter.Code2);
            DataTable dtCountry = null;
            error = dbm.dbSelect(out dtCountry);

            if (error != TzCommandError.NoError)
            {
                return error;
            }

            TZ_CI.AddOutTable(dtCountry);

            return error;
        }
    }
}
