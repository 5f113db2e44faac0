/*
 * Keeps the chart-of-accounts tree in the COATreeView table. Each row names its parent in
 * CoaTreeViewID_Parent and the sibling before it in CoaTreeViewID_Previous, with 0 meaning none.
 * bllNewCOATreeView creates one row through CreateCOATreeViewElement and links it into a sibling
 * chain, while bllMoveCOATreeView detaches an existing row and links it in at another place. Both
 * work through a single TzDBManager, setting Table, SelFlt, UpdFlt, DataRow and Criteria before
 * each dbSelect or dbUpdate. Both keep the chain linked by rewriting the Previous value of the row
 * that followed the spot being changed, and each stops at the first call that does not return
 * TzCommandError.OK, passing that code back.
 */
using System;
using System.Data;
using System.Diagnostics;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Creates a tree row from dr and links it in. With intCoaTreeViewID_Dst of -1 it becomes
        /// the top-level row with Previous 0. With a Position destination and boolInsertOrNext true
        /// it becomes that Position's first child. Otherwise it is placed right after the
        /// destination, under the destination's parent. Returns OK with the new ID in dr, or the
        /// first error code met.
        /// </summary>
        internal TzCommandError bllNewCOATreeView(ref TzDataRow dr,
                                    int intCoaTreeViewID_Dst,
                                    bool boolInsertOrNext)
        {
            TzCommandError obbenixEc = TzCommandError.OK;
            // The Type column picks the access check below. Every listed case asks for COA data
            // modification, and a type not listed in the switch passes without any check.
            TzTreeItemType enumType = (TzTreeItemType)dr[TzCOATreeViewFilter.Type].IntValue;
            switch (enumType)
            {
                case TzTreeItemType.Rubrik:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
                case TzTreeItemType.Header:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
                case TzTreeItemType.Summary:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
                case TzTreeItemType.Position:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
                case TzTreeItemType.Division:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
                case TzTreeItemType.PositionOPOS:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
                case TzTreeItemType.BwaPosition:
                    if (!Access(TzAccessArea.COA, TzAccessMethod.DataModification))
                        return TzCommandError.NoAccessToDataModification;
                    break;
            }

            // Holds the new row's ID, read back from the first row of CreateCOATreeViewElement's
            // result table once the row exists.
            int intId = -1;
            // hab mal die Variable auf -1 gesetzt. keine Ahnung warum dies aber so im Code stand. so kann die ID zurück gegeben werden!
            dr[TzCOATreeViewFilter.COATreeViewID].Value = -1;
            TzDataTable dt_After = null;
            DataTable dt = null;
            // One manager serves every query and update below, and each step sets the table and
            // filters it needs right before its call.
            TzDBManager dbm = new TzDBManager(this, false);
            int intCoaID = dr[TzCOATreeViewFilter.COAID].IntValue;
            int intAccountAreaID = dr[TzCOATreeViewFilter.AccountAreaID].IntValue;
            int intAffectedRows = 0;

            // Confirms that the COAID in dr belongs to this client; no match ends with
            // GeneralError before anything is written.
            dbm.Table = TzTable.COA;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCOAFilter.COAID;
            dbm.Criteria.Add(TzCOAFilter.FrnClientID, TzSQLOperator.EqualTo, ClientID);
            dbm.Criteria.Add(TzCOAFilter.COAID, TzSQLOperator.EqualTo, intCoaID);

            DataTable dt_COA;
            obbenixEc = dbm.dbSelect(out dt_COA);
            if (obbenixEc != TzCommandError.OK) return obbenixEc;
            if (dt_COA.Rows.Count == 0) return TzCommandError.GeneralError;

            // Same check for the account area, but a missing match returns DatasetIsEmpty instead.
            dbm.Table = TzTable.AccountArea;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountAreaFilter.AccountAreaID;
            dbm.Criteria.Add(TzAccountAreaFilter.FrnClientID, TzSQLOperator.EqualTo, ClientID);
            dbm.Criteria.Add(TzAccountAreaFilter.AccountAreaID, TzSQLOperator.EqualTo, intAccountAreaID);

            DataTable dt_AccountArea;
            obbenixEc = dbm.dbSelect(out dt_AccountArea);
            if (obbenixEc != TzCommandError.OK) return obbenixEc;

            if (dt_AccountArea.Rows.Count == 0) return TzCommandError.DatasetIsEmpty;

            // -1 means there is no destination row, so the new row is placed at the top level with
            // parent 0.
            if (intCoaTreeViewID_Dst == -1)//hängen den record ans ende
            {
                //ermittle alle nachfolgenden records auf gleicher
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo, intCoaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo, intAccountAreaID);
                // Finds the row that has parent 0 and Previous 0 in this COA and account area,
                // which is the first of the top-level chain. This select must run before the
                // create, because the new row gets the same parent and Previous and would match
                // too.
                dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Parent, TzSQLOperator.EqualTo, 0);
                dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo, 0);

                TzDataTable dt_coatree;
                obbenixEc = dbm.dbSelect(out dt_coatree);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
                dr[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value = 0;
                dr[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = 0;
                // The new row takes parent 0 and Previous 0, set on dr just above.
                obbenixEc = CreateCOATreeViewElement(dr, ref dt);//Create neuen CoaTreeViewElement
                if (obbenixEc != TzCommandError.OK) return obbenixEc;

                intId = (int)dt.Rows[0]["coaTreeViewID"];

                // If a first row existed, its Previous becomes the new ID, so the chain reads new
                // row, then old first row. Example: old first row 7 and new ID 12 means row 7 gets
                // Previous 12. Only the Previous column is flagged in UpdFlt, so the rest of dr is
                // not written to row 7.
                if (dt_coatree.Rows.Count > 0)
                {
                    dr[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intId;
                    dbm.DataRow = dr;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzCOATreeViewFilter.CoaTreeViewID_Previous;
                    dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo, dt_coatree.Rows[0].ID);

                    intAffectedRows = 0;
                    obbenixEc = dbm.dbUpdate(out intAffectedRows);
                    if (obbenixEc != TzCommandError.OK) return obbenixEc;
                }
            }
            else
            {
                TzDataTable dt_coatreeview_dst = null;
                if (intCoaTreeViewID_Dst != -1)
                {
                    // Loads the destination row, limited to the same COA and account area, so that
                    // its Type and parent can be read.
                    dbm.Table = TzTable.COATreeView;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo, intCoaID);
                    dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo, intAccountAreaID);
                    dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo, intCoaTreeViewID_Dst);

                    obbenixEc = dbm.dbSelect(out dt_coatreeview_dst);
                    if (obbenixEc != TzCommandError.OK) return obbenixEc;
                }

                // A Position destination with boolInsertOrNext true takes the new row as a child.
                // With false the switch matches no case, and control drops to the sibling insert
                // below.
                if (TzTreeItemType.Position == (TzTreeItemType)dt_coatreeview_dst.Rows[0][TzCOATreeViewFilter.Type].IntValue)
                {
                    switch (boolInsertOrNext)
                    {
                        case true:
                            //ermittle alle nachfolgenden records auf gleicher
                            dbm.Table = TzTable.COATreeView;
                            dbm.SelFlt = dbm.SelFlt.All;
                            dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo, intCoaID);
                            dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo, intAccountAreaID);
                            // Finds the destination's current first child (parent equal to the
                            // destination, Previous 0). This runs before the new row, which gets
                            // the same values, exists.
                            dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Parent, TzSQLOperator.EqualTo, intCoaTreeViewID_Dst);
                            dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo, 0);

                            obbenixEc = dbm.dbSelect(out dt_After);
                            if (obbenixEc != TzCommandError.OK) return obbenixEc;
                            dr[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = 0;
                            dr[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value = intCoaTreeViewID_Dst;
                            //create temporären coatreeviewElement
                            obbenixEc = CreateCOATreeViewElement(dr, ref dt);
                            if (obbenixEc != TzCommandError.OK) return obbenixEc;
                            //hängen record ein
                            intId = (int)dt.Rows[0]["coaTreeViewID"];
                            // The old first child now points back at the new row, which becomes
                            // the first child. Example: destination 5 with first child 9 and new
                            // ID 14 means row 14 has parent 5 and Previous 0, and row 9 gets
                            // Previous 14.
                            if (dt_After.Rows.Count > 0)
                            {
                                dr[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intId;
                                dbm.DataRow = dr;
                                dbm.SelFlt = dbm.SelFlt.All;
                                dbm.UpdFlt = dbm.UpdFlt.Empty | TzCOATreeViewFilter.CoaTreeViewID_Previous;
                                dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo, dt_After.Rows[0].ID);
                                intAffectedRows = 0;
                                obbenixEc = dbm.dbUpdate(out intAffectedRows);
                                if (obbenixEc != TzCommandError.OK) return obbenixEc;
                            }
                            // This path returns here, before the dr.Import at the end of the
                            // method, so dr carries the new ID set on this line rather than the
                            // imported row.
                            dr[TzCOATreeViewFilter.COATreeViewID].Value = intId;
                            return obbenixEc;
                    }
                }

                // Sibling insert: the new row follows the destination and shares the destination's
                // parent.
                dr[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intCoaTreeViewID_Dst;
                dr[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value = dt_coatreeview_dst.Rows[0][TzCOATreeViewFilter.CoaTreeViewID_Parent].IntValue;
                //create temporären coatreeviewElement
                obbenixEc = CreateCOATreeViewElement(dr, ref dt);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
                intId = (int)dt.Rows[0]["coaTreeViewID"];
                //hängen record ein
                dbm.Table = TzTable.COATreeView;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzCOATreeViewFilter.CoaTreeViewID_Previous;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intId;
                // Any row that followed the destination now follows the new row. The new row
                // itself also has Previous equal to the destination, so the NotEqualTo criterion
                // keeps it from pointing at itself. Example: row 8 has Previous 3, and 15 is
                // inserted after 3. Row 15 gets Previous 3 and row 8 gets Previous 15, giving the
                // order 3, 15, 8.
                dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo, intCoaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo, intAccountAreaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo, intCoaTreeViewID_Dst);
                dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.NotEqualTo, intId);

                intAffectedRows = 0;
                obbenixEc = dbm.dbUpdate(out intAffectedRows);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
            }

            // Imports the first row of the create result into dr, which is passed by ref, so the
            // caller receives the row's stored values.
            dr.Import(dt.Rows[0], false);

            return obbenixEc;
        }

        /// <summary>
        /// Moves the row coaTreeViewID_Src to a place given by coaTreeViewID_Dst and the action
        /// flag, all read from the first row of the input table COATreeView, then adds the moved
        /// row's updated table to ds_out. A Dst of -1 makes it the first top-level row. A Position
        /// destination with action true makes it that Position's first child. Any other destination
        /// puts it right after the destination, under the destination's parent.
        /// </summary>
        internal TzCommandError bllMoveCOATreeView()
        {
            // This starting value is never returned, because the first select overwrites it before
            // any return uses it.
            TzCommandError obbenixEc = TzCommandError.GeneralError;
            int intCoaTreeViewID_Src = Convert.ToInt32(ds_in.Tables["COATreeView"].Rows[0]["coaTreeViewID_Src"]);
            int intCoaTreeViewID_Dst = Convert.ToInt32(ds_in.Tables["COATreeView"].Rows[0]["coaTreeViewID_Dst"]);
            // A direct cast, so the action value must be a boxed bool or the cast throws.
            bool boolIsNext = (bool)ds_in.Tables["COATreeView"].Rows[0]["action"];

            DataTable dt_COATreeView = null;
            TzDataTable dt_prev = null;
            int intAffectedRows = 0;

            // -1 means there is no source row to move.
            if (intCoaTreeViewID_Src == -1)
                return TzCommandError.ImportDataError;

            // benötigte Daten abfragen
            TzDBManager dbm = new TzDBManager(this, false);
            dbm.Table = TzTable.COATreeView;
            dbm.SelFlt = dbm.SelFlt.Empty |
                          TzCOATreeViewFilter.COATreeViewID |
                          TzCOATreeViewFilter.CoaTreeViewID_Parent |
                          TzCOATreeViewFilter.CoaTreeViewID_Previous |
                          TzCOATreeViewFilter.Type |
                          TzCOATreeViewFilter.COAID |
                          TzCOATreeViewFilter.AccountAreaID;
            // The source row is looked up by ID and client. Its COA, account area and Previous
            // value scope every later step.
            dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo, intCoaTreeViewID_Src);
            dbm.Criteria.Add(TzCOATreeViewFrnFilter.FrnClientID, TzSQLOperator.EqualTo, ClientID);

            TzDataTable dt;
            obbenixEc = dbm.dbSelect(out dt);
            if (obbenixEc != TzCommandError.OK) return obbenixEc;
            int intCoaID = dt.Rows[0][TzCOATreeViewFilter.COAID].IntValue;
            int intAccountAreaID = dt.Rows[0][TzCOATreeViewFilter.AccountAreaID].IntValue;
            int intCoaTreeViewID_Src_Prev = dt.Rows[0][TzCOATreeViewFilter.CoaTreeViewID_Previous].IntValue;
            int intCOATreeViewID_Tmp = 0;

            // Detaches the source: whatever row had Previous equal to the source now takes the
            // source's own Previous, closing the gap. This runs first so the old follower does not
            // keep pointing at the source after it moves. Example: in chain 4, 6, 9, moving 6
            // changes row 9's Previous from 6 to 4.
            dbm.Table = TzTable.COATreeView;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzCOATreeViewFilter.CoaTreeViewID_Previous;
            dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intCoaTreeViewID_Src_Prev;
            dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo,
                                      intCoaTreeViewID_Src);
            dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo,
                                      intCoaID);
            dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo,
                                      intAccountAreaID);
            intAffectedRows = 0;
            obbenixEc = dbm.dbUpdate(out intAffectedRows);
            if (obbenixEc != TzCommandError.OK) return obbenixEc;
            // At most one row should follow a given row. More than one is reported and treated as
            // an error only in debug mode, and by then the update has already been written.
            if ((intAffectedRows > 1) && TzTypesSettings.isDebugMode)
            {
                string strMsg = "DEBUG: COATreeView error.";
                SendMessage(strMsg, TzCommandError.OK);
                return TzCommandError.GeneralError;
            }

            // With a destination, its Type, ID and parent decide where the source goes.
            if (intCoaTreeViewID_Dst != -1)
            {
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.Empty |
                           TzCOATreeViewFilter.COATreeViewID |
                           TzCOATreeViewFilter.CoaTreeViewID_Parent |
                           TzCOATreeViewFilter.CoaTreeViewID_Previous |
                           TzCOATreeViewFilter.Type;
                dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo,
                                          intCoaTreeViewID_Dst);
                dbm.Criteria.Add(TzCOATreeViewFrnFilter.FrnClientID, TzSQLOperator.EqualTo,
                                          ClientID);
                TzDataTable dtDst;
                obbenixEc = dbm.dbSelect(out dtDst);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
                // A Position with action true makes the source its first child.
                if ((TzTreeItemType)dtDst.Rows[0][TzCOATreeViewFilter.Type].IntValue == TzTreeItemType.Position)
                {
                    if (boolIsNext)
                    {
                        intCOATreeViewID_Tmp = dtDst.Rows[0].ID;//tZcOATreeViewFilter.COATreeViewID
                        dbm.Table = TzTable.COATreeView;
                        dbm.SelFlt = dbm.SelFlt.All;
                        dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo,
                                                  intCoaID);
                        dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo,
                                                  intAccountAreaID);
                        dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Parent, TzSQLOperator.EqualTo,
                                                  intCoaTreeViewID_Dst);
                        // The source is excluded because it may already be first under this
                        // destination, and its own row still carries its old values.
                        dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.NotEqualTo,
                                                  intCoaTreeViewID_Src);
                        dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo,
                                                  0);
                        obbenixEc = dbm.dbSelect(out dt_prev);
                        if (obbenixEc != TzCommandError.OK) return obbenixEc;
                        // If the destination already had a first child, that child now follows the
                        // source.
                        if (dt_prev.Rows.Count > 0)
                        {
                            if ((dt_prev.Rows.Count > 1) && TzTypesSettings.isDebugMode)
                            {
                                string strMsg = "DEBUG: COATreeView error.";
                                SendMessage(strMsg, TzCommandError.OK);
                                return TzCommandError.GeneralError;
                            }
                            dbm.Table = TzTable.COATreeView;
                            dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intCoaTreeViewID_Src;
                            dbm.UpdFlt = dbm.UpdFlt.Empty | TzCOATreeViewFilter.CoaTreeViewID_Previous;
                            dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo,
                                                      dt_prev.Rows[0].ID);
                            intAffectedRows = 0;
                            obbenixEc = dbm.dbUpdate(out intAffectedRows);
                            if (obbenixEc != TzCommandError.OK) return obbenixEc;
                        }
                        // The source takes Previous 0 and the destination as parent. The dbUpdate
                        // overload with a table out parameter hands back the updated row, which is
                        // added to ds_out before this early return.
                        dbm.Table = TzTable.COATreeView;
                        dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = 0;
                        dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value = intCOATreeViewID_Tmp;
                        dbm.SelFlt = dbm.SelFlt.All;
                        dbm.UpdFlt = dbm.UpdFlt.Empty |
                                     TzCOATreeViewFilter.CoaTreeViewID_Previous |
                                     TzCOATreeViewFilter.CoaTreeViewID_Parent;
                        dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo,
                                                  intCoaTreeViewID_Src);
                        obbenixEc = dbm.dbUpdate(out dt_COATreeView);
                        if (obbenixEc != TzCommandError.OK) return obbenixEc;
                        ds_out.Tables.Add(dt_COATreeView);
                        return obbenixEc;
                    }
                    else
                    {
                        // A Position with action false is handled like any other destination: the
                        // source will follow it as a sibling.
                        intCOATreeViewID_Tmp = dtDst.Rows[0][TzCOATreeViewFilter.CoaTreeViewID_Parent].IntValue;
                    }
                }
                else
                {
                    intCOATreeViewID_Tmp = dtDst.Rows[0][TzCOATreeViewFilter.CoaTreeViewID_Parent].IntValue;
                }
                // The row that followed the destination now follows the source and is given the
                // destination's parent. Example: chain 2, 5 under parent 1, with 8 moved after 2,
                // means row 5 gets Previous 8 and parent 1.
                dbm.Table = TzTable.COATreeView;
                dbm.UpdFlt = dbm.UpdFlt.Empty |
                             TzCOATreeViewFilter.CoaTreeViewID_Previous |
                             TzCOATreeViewFilter.CoaTreeViewID_Parent;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intCoaTreeViewID_Src;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value = intCOATreeViewID_Tmp;
                dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo,
                                          dtDst.Rows[0].ID);
                dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo,
                                          intCoaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo,
                                          intAccountAreaID);
                intAffectedRows = 0;
                obbenixEc = dbm.dbUpdate(out intAffectedRows);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
                if ((intAffectedRows > 1) && TzTypesSettings.isDebugMode)
                {
                    string strMsg = "DEBUG: COATreeView error.";
                    SendMessage(strMsg, TzCommandError.OK);
                    return TzCommandError.GeneralError;
                }
                // Last, the source takes the destination as Previous and the destination's parent,
                // giving the order 2, 8, 5 in the example above.
                dbm.Table = TzTable.COATreeView;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intCoaTreeViewID_Dst;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value =
                dtDst.Rows[0][TzCOATreeViewFilter.CoaTreeViewID_Parent].IntValue;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.UpdFlt = dbm.UpdFlt.Empty |
                             TzCOATreeViewFilter.CoaTreeViewID_Previous |
                             TzCOATreeViewFilter.CoaTreeViewID_Parent;
                dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo,
                                          intCoaTreeViewID_Src);
                obbenixEc = dbm.dbUpdate(out dt_COATreeView);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
            }
            else
            {
                // With no destination, the source becomes the first row at the top level.
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.Empty |
                           TzCOATreeViewFilter.COATreeViewID |
                           TzCOATreeViewFilter.CoaTreeViewID_Parent |
                           TzCOATreeViewFilter.CoaTreeViewID_Previous |
                           TzCOATreeViewFilter.Type;
                dbm.Criteria.Add(TzCOATreeViewFilter.COAID, TzSQLOperator.EqualTo,
                                          intCoaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.AccountAreaID, TzSQLOperator.EqualTo,
                                          intAccountAreaID);
                dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Parent, TzSQLOperator.EqualTo,
                                          0);
                // Excludes the source, which may already be the first top-level row.
                dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.NotEqualTo,
                                          intCoaTreeViewID_Src);
                dbm.Criteria.Add(TzCOATreeViewFilter.CoaTreeViewID_Previous, TzSQLOperator.EqualTo,
                                          0);
                obbenixEc = dbm.dbSelect(out dt_prev);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
                if (dt_prev.Rows.Count > 0)
                {
                    // More than one row with parent 0 and Previous 0 breaks the one-first-row
                    // rule. With a debugger attached the code breaks here, in debug mode it
                    // returns GeneralError, and otherwise the first returned row is used.
                    if (dt_prev.Rows.Count > 1)
                    {
                        if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                        if (TzTypesSettings.isDebugMode)
                        {
                            string strMsg = "DEBUG: COATreeView error.";
                            SendMessage(strMsg, TzCommandError.OK);
                            return TzCommandError.GeneralError;
                        }
                    }
                    // The old first row now follows the source.
                    dbm.Table = TzTable.COATreeView;
                    dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = intCoaTreeViewID_Src;
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzCOATreeViewFilter.CoaTreeViewID_Previous;
                    dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo,
                                              dt_prev.Rows[0].ID);
                    intAffectedRows = 0;
                    obbenixEc = dbm.dbUpdate(out intAffectedRows);
                    if (obbenixEc != TzCommandError.OK) return obbenixEc;
                }
                // The source takes parent 0 and Previous 0, and its updated table is returned for
                // ds_out.
                dbm.Table = TzTable.COATreeView;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Previous].Value = 0;
                dbm.DataRow[TzCOATreeViewFilter.CoaTreeViewID_Parent].Value = 0;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.UpdFlt = dbm.UpdFlt.Empty |
                           TzCOATreeViewFilter.CoaTreeViewID_Previous |
                           TzCOATreeViewFilter.CoaTreeViewID_Parent;
                dbm.Criteria.Add(TzCOATreeViewFilter.COATreeViewID, TzSQLOperator.EqualTo,
                                          intCoaTreeViewID_Src);
                obbenixEc = dbm.dbUpdate(out dt_COATreeView);
                if (obbenixEc != TzCommandError.OK) return obbenixEc;
            }
            // Both the sibling path and the top-level path end here, and each hands the moved row
            // back through ds_out.
            ds_out.Tables.Add(dt_COATreeView);
            return obbenixEc;
        }
    }
}
