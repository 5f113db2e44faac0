/*
 * Prepares the data for a HRM2 export of a client's charts of accounts and stores it in the output
 * data set as one object. It loads all COAs and account areas of the client and pairs every COA
 * with every area. From those pairs it picks default areas for the balance sheet and for the
 * non-balance sheets of the visible COA and of the other COAs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using IxtaVik;

using ObbenixCommon.Types.DTO;
namespace JalraRex
{
    public partial class TzNetClient 
    {
        /// <summary>
        /// Returns coaNif when there is no visible COA, no balance area or no non-balance area.
        /// More than one visible COA makes SingleOrDefault throw.
        /// </summary>
        internal TzCommandError bllCoaExportHRM2Prepare()
        {
            TzDBManager dbMng = new TzDBManager(this);

            dbMng.Table = TzTable.COA;
            dbMng.SelFlt = dbMng.SelFlt.Empty | TzCOAFilter.Id | TzCOAFilter.Visibility | TzCOAFilter.Code;
            dbMng.Criteria.Add(TzCOAFilter.clientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
            TzDataTable coaDT = null;
            err = dbMng.dbSelect(out coaDT);
            if (err != 0) return err;


            dbMng.Table = TzTable.AccountArea;
            dbMng.SelFlt = dbMng.SelFlt.Empty | TzAccountAreaFilter.Id | TzAccountAreaFilter.BalanceOrNominal | TzAccountAreaFilter.Name;
            dbMng.Criteria.Add(TzAccountAreaFilter.clientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
            TzDataTable accAreaDT = null;
            err = dbMng.dbSelect(out accAreaDT);
            if (err != 0) return err;


            if (coaDT.Rows.Where(dr => dr[TzCOAFilter.Visibility].BooleanValue).SingleOrDefault() == null)
            {
                TzServer.LogMessage("GetAccAreaMapingDictionary", "Can't find master coa", 1);
                return TzCommandError.coaNif;
            }

            if (accAreaDT.Rows.Where(dr => dr[TzAccountAreaFilter.BalanceOrNominal].BooleanValue).ToArray().Length == 0)
            {
                TzServer.LogMessage("GetAccAreaMapingDictionary", "Can't find balance acc area", 1);
                return TzCommandError.coaNif;
            }

            if (accAreaDT.Rows.Where(dr => !dr[TzAccountAreaFilter.BalanceOrNominal].BooleanValue).ToArray().Length == 0)
            {
                TzServer.LogMessage("GetAccAreaMapingDictionary", "Can't find Erfolgsrechnung/Investitionsrechnung", 1);
                return TzCommandError.coaNif;
            }

            ExportHRM2Dto ttt = new ExportHRM2Dto();

            var areas = new List<ExportHRM2AreaDto>();
            // Builds the cross product of COAs and areas. For example, 2 COAs and 3 areas give 6
            // entries, each named "COA code / area name".
            foreach (TzDataRow coaItem in coaDT.Rows)
            {
                foreach (TzDataRow areaItem in accAreaDT.Rows)
                {
                    var areaItembb = new ExportHRM2AreaDto
                    {
                        ID = GetIdString(coaItem.ID, areaItem.ID),

                        AreaID = areaItem.ID,
                        CoaID = coaItem.ID,
                        BalanceOrNominal = areaItem[TzAccountAreaFilter.BalanceOrNominal].BooleanValue,
                        IsMaster = coaItem[TzCOAFilter.Visibility].BooleanValue,
                        Name = coaItem[TzCOAFilter.Code].StringTrimValue + " / " + areaItem[TzAccountAreaFilter.Name].StringTrimValue
                    };
                    areas.Add(areaItembb);
                }
            }
            ttt.Areas = areas.ToArray();

            var settingsDTO = new ExportHRM2SettingsDto();

            // OrderByDescending on a bool puts true first, and the sort keeps list order among
            // equal keys. So each pick takes the first matching area of the visible COA, or null
            // through ?. when none matches.
            settingsDTO.BilanzAreaID = areas.OrderByDescending(i => i.IsMaster).Where(i => i.BalanceOrNominal).FirstOrDefault()?.ID;
            settingsDTO.ERAreaID = areas.OrderByDescending(i => i.IsMaster).Where(i => !i.BalanceOrNominal).FirstOrDefault()?.ID;
            // IRAreaID is the next non-balance area after ERAreaID. With a visible COA M holding
            // areas E and I, ER is M/E and IR is M/I.
            settingsDTO.IRAreaID = areas.OrderByDescending(i => i.IsMaster).Where(i => !i.BalanceOrNominal && i.ID != settingsDTO.ERAreaID).FirstOrDefault()?.ID;
            // Here the non-visible COAs come first. With only one COA, AGER and AGIR fall back to
            // the same areas as ER and IR.
            settingsDTO.AGERAreaID = areas.OrderByDescending(i => !i.IsMaster).Where(i => !i.BalanceOrNominal).FirstOrDefault()?.ID;
            settingsDTO.AGIRAreaID = areas.OrderByDescending(i => !i.IsMaster).Where(i => !i.BalanceOrNominal && i.ID != settingsDTO.AGERAreaID).FirstOrDefault()?.ID;

            ttt.Settings = settingsDTO;


            // The finished DTO is returned to the caller through ds_out under the name
            // "JsonObject".
            ds_out.AddObject(ttt, "JsonObject");

            return TzCommandError.ok;
        }



    }


}
