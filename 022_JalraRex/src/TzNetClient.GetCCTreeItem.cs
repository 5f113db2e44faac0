/*
 * Saves, deletes and reads cost centers in a tree where each item has a parent reference and may
 * also have a source reference to a sibling. Each public-facing method checks its single input
 * row, then makes a series of queries through one TzDBManager, resetting Table and the filters
 * before each query. Save and delete also rewrite the source reference of the neighbouring row
 * that points at the changed item. Results are appended to the output set with AddOutTable, and
 * GetAllCostCenters adds a shared "CostCenters" list to the output of several methods.
 */
using System.Collections.Generic;
using System.Data;

using IxtaVik;

namespace JalraRex
{
  public partial class TzNetClient
  {
    #region Cost Centers
    /// <summary>
    /// Inserts a new cost center or updates an existing one, then adds the saved rows and the
    /// selectable cost center list to the output; any failing step returns its error at once.
    /// </summary>
    internal TzCommandError bllSaveCCTreeItem()
    {
      TzCommandError error;
      if ((error = TzDataManager.CheckInputValues(this, TzTable.T_COSTCENTER, 
        1 /* requires one input row */,
        TzFilter.EmptyFilter |
        TzCostCenterFilter.CostCenterID |
        TzCostCenterFilter.CostCenterSelfCode |
        TzCostCenterFilter.CostCenterDesc |
        TzCostCenterFilter.CostCenterIsReadOnly |
        TzCostCenterFilter.CostCenterSaveInTransactions |
        TzCostCenterFilter.CostCenterIsRoot |
        TzCostCenterFilter.CostCenterWorkpkgType)) != 0) return error;

      TzDataTable idt = new TzDataTable(TzTable.T_COSTCENTER, ds_in);
      TzDataRow row = idt.Rows[0];
      // An item flagged as root is refused when it is also flagged to be saved in transactions.
      if (row[TzCostCenterFilter.CostCenterIsRoot].BooleanValue && row[TzCostCenterFilter.CostCenterSaveInTransactions].BooleanValue)
        return TzCommandError.ClientProfileDescriptionNotValid; // A root item cannot be saved in transactions


      // The client and user references come from the session and overwrite whatever the input row
      // carried.
      row[TzCostCenterFilter.CostCenterClientDBRef].Value = ClientID;
      row[TzCostCenterFilter.CostCenterDBRef].Value = UserID;

      // Read from the input row before any database work, so the method-record step later follows
      // what the caller sent.
      bool useframework = row[TzCostCenterFrnFilter.CostCenterGeneratesDocument].BooleanValue;

      TzDBManager dbm = new TzDBManager(this, false, null);

      #region Check if duplicates
      // The self code must be unique within the client; when the row already has an ID, that row
      // is excluded so it does not match itself.
      int count = 0;
      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterSelfCode, TzSQLOperator.Eq, row[TzCostCenterFilter.CostCenterSelfCode].StringTrimValue, true);
      if (row.ID != -1)
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.NotEq, row.ID, true);
      if ((error = dbm.dbCount(out count)) != 0) return error;
      if (count > 0) return TzCommandError.CouldNotRegisterCostCenterDescriptionNotValid;


      // An ID the client does not own, or one that does not exist, is reset to -1 so the row goes
      // down the insert path; e.g. an input ID of 55 with no matching row for this client is
      // inserted as new.
      count = 0;
      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);
      if ((error = dbm.dbCount(out count)) != 0) return error;
      if (count == 0)
        row.ID = -1;
      #endregion

      TzDataTable ctbl = null;
      TzDataTable mtbl = null;
      dbm.Table = TzTable.T_COSTCENTER;
      // Insert path; it needs insert rights.
      if (row.ID == -1)
      {
        if (!Access(TzAccessMethod.MethodInsertRecord))
          return TzCommandError.UserAccessDenied;

        int parentID = row[TzCostCenterFilter.CostCenterParentRef].IntValue;
        int sourceID = row[TzCostCenterFilter.CostCenterSourceRef].IntValue;

        // An input with neither a parent nor a source is stored with both references at zero.
        if (parentID == -1 && sourceID == -1)
        {
          // set both to zero to be counted as new

          row[TzCostCenterFilter.CostCenterParentRef].Value = parentID = 0;
          row[TzCostCenterFilter.CostCenterSourceRef].Value = sourceID = 0;
        }

        // A new item with a source must share that source's parent: the source has to exist, be
        // writable and belong to the client, and its parent replaces the input parent. E.g. source
        // 42 has parent 7 and the input says parent 3, so parent becomes 7.
        if (sourceID != 0) // this is a source and it has a relevant parent
        {
          dbm.Table = TzTable.T_COSTCENTER;
          dbm.SelFlt = dbm.SelFlt.Empty |
          TzCostCenterFilter.CostCenterID |
          TzCostCenterFilter.CostCenterParentRef;

          dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, sourceID, true);
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
          mtbl = null;
          // check to see if the source exists
          if ((error = dbm.dbSelect(out mtbl)) != 0) return error;


          if (mtbl.Rows.Count != 1)
            return TzCommandError.RegisterCostCenter;
          int psourceID = mtbl.Rows[0][TzCostCenterFilter.CostCenterParentRef].IntValue;
          if (psourceID != parentID)
            row[TzCostCenterFilter.CostCenterParentRef].Value = parentID = psourceID;

        }
        // A non-zero parent must exist, be writable and belong to the client; zero skips the
        // check.
        if (parentID != 0)
        {
          dbm.Table = TzTable.T_COSTCENTER;
          dbm.SelFlt = dbm.SelFlt.Empty |
            TzCostCenterFilter.CostCenterID;
          // check to see if the parent exists
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, parentID, true);
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
          mtbl = null;

          if ((error = dbm.dbSelect(out mtbl)) != 0) return error;

          if (mtbl.Rows.Count != 1)
            return TzCommandError.CostCenterParentNotFound;
        }

        dbm.DataRow = row;

        dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.CostCenterID;
        mtbl = null;

        // The insert returns the new row, and its ID is used from here on.
        if ((error = dbm.dbInsert(out mtbl)) != 0) return error;

        row = mtbl.Rows[0];

        if (useframework)
        {
          // Runs only after the insert so the new ID exists for the method record.
          if ((error = SaveCostCenterMethod(row.ID)) != 0) return error;
        }

        dbm.DataRow = row;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterFrnFilter.CostCenterGeneratesDocument;
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);


        // Reselects the full saved row, including the generates-document value, for the output
        // table ctbl.
        if ((error = dbm.dbSelect(out ctbl)) != 0) return error;

        #region Validate leaf record

        dbm.Table = TzTable.T_COSTCENTER;
        dbm.SelFlt = dbm.SelFlt.Empty |
          TzCostCenterFilter.CostCenterID;

        dbm.FrnFlt = dbm.FrnFlt.Empty |
          TzCostCenterFrnFilter.CostCenterGeneratesDocument;

        // Finds other writable rows of this client that have the same parent and source pair as
        // the new item.
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterParentRef, TzSQLOperator.Eq, parentID, true);
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterSourceRef, TzSQLOperator.Eq, sourceID, true);
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.NotEq, row.ID, true);
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
        mtbl = null;

        if ((error = dbm.dbSelect(out mtbl)) != 0) return error;

        // More than one such row is logged and reported as an internal value error, and nothing
        // further is adjusted.
        if (mtbl.Rows.Count > 1)
        {
          // The combination of row and source should be unique in the system
          // If more are detected then the system is already corrupt
          // Source reference should only be adjusted for the one that exists and not for the new one
          // If it comes to here then there was an integrity error and internal mismatch problem

          string msg = "CC elements more than one";
          TzServer.LogMessage(null, msg, 1, 0);
          AddErrorMessage(msg);
          return TzCommandError.InvalidInternalValue;
        }
        else if (mtbl.Rows.Count == 1)
        {
          // Adjustment needed 
          int leafID = mtbl.Rows[0].ID;
          dbm.Table = TzTable.T_COSTCENTER;
          dbm.SelFlt = dbm.SelFlt.All;
          dbm.FrnFlt = dbm.FrnFlt.Empty |
          TzCostCenterFrnFilter.CostCenterGeneratesDocument;

          dbm.UpdFlt = dbm.UpdFlt.Empty |
           TzCostCenterFilter.CostCenterSourceRef;

          dbm.DataRow[TzCostCenterFilter.CostCenterSourceRef].Value = row.ID;
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, leafID, true);
          mtbl = null;
          if ((error = dbm.dbUpdate(out mtbl)) != 0) return error;
          // The adjusted row is appended to the saved row so both go out in a single table.
          ctbl.Rows.Add(mtbl.Rows[0]);
        }
        AddOutTable(ctbl);
        #endregion Validate leaf record
      }
      else // row.ID != -1  the record exists
      {
        // Update path; it needs update rights, and the row must exist, be writable and belong to
        // the client.
        if (!Access(TzAccessMethod.MethodUpdateRecord))
          return TzCommandError.UserAccessDenied;

        dbm.Table = TzTable.T_COSTCENTER;
        dbm.SelFlt = dbm.SelFlt.Empty |
          TzCostCenterFilter.CostCenterID;

        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
        mtbl = null;

        if ((error = dbm.dbSelect(out mtbl)) != 0) return error;
        // checking for duplicates based on the static criteria is not required.
        // As the item is selected for modification, it is asumed that no duplicates are in the system

        if (mtbl.Rows.Count != 1)
          return TzCommandError.CouldNotModifyCostCenter;


        if (useframework) // Save / update cost center method record if needed
        {
          if ((error = SaveCostCenterMethod(row.ID)) != 0)
            return error;
        }

        // When saving in transactions is requested, the update is refused if any cost center
        // method row points to this item through its method reference.
        if (row[TzCostCenterFilter.CostCenterSaveInTransactions].BooleanValue)
        {
          count = 0;
          dbm.Table = TzTable.T_COSTCENTERMETHOD;
          dbm.SelFlt = dbm.SelFlt.Empty |
          TzCostCenterMethodFilter.CostCenterMethodRef;

         
          dbm.Criteria.Add(TzCostCenterMethodFilter.CostCenterMethodRef, TzSQLOperator.Eq, row.ID, true);
          if ((error = dbm.dbCount(out count)) != 0) return error;
          if (count > 0) return TzCommandError.CostCenterHasGenerator;
        }

        dbm.DataRow = row;
        dbm.SelFlt = dbm.SelFlt.All;

        dbm.FrnFlt = dbm.FrnFlt.Empty |
          TzCostCenterFrnFilter.CostCenterGeneratesDocument;

        // Only the code, description, work package type, save-in-transactions flag and user
        // reference change here; parent, source, root and read-only keep their stored values.
        dbm.UpdFlt = dbm.UpdFlt.Empty |
        TzCostCenterFilter.CostCenterSelfCode |
        TzCostCenterFilter.CostCenterDesc |
        TzCostCenterFilter.CostCenterWorkpkgType |
        TzCostCenterFilter.CostCenterSaveInTransactions |
        TzCostCenterFilter.CostCenterDBRef;

        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);
        ctbl = null;
        if ((error = dbm.dbUpdate(out ctbl)) != 0) return error;

        AddOutTable(ctbl);
      }

      // Runs on both paths, with the final ID of the saved row.
      if ((error = this.CheckIsInactiveCostCenter(row.ID)) != 0) return error;
      
      // Lists the other selectable cost centers, excluding the one just saved.
      error = this.GetAllCostCenters(row.ID) ;
      return error;
    }

    /// <summary>
    /// Deletes one writable cost center of the client. When it is flagged as root, it also deletes
    /// its descendants. The source chain around it is rejoined first.
    /// </summary>
    internal TzCommandError bllDeleteCCTreeItem()
    {

      TzCommandError error;
      if ((error = TzDataManager.CheckInputValues(this, TzTable.T_COSTCENTER,
        1 /* requires one input row */,
        TzFilter.EmptyFilter |
        TzCostCenterFilter.CostCenterID)) != 0) return error;

      TzDataTable idt = new TzDataTable(TzTable.T_COSTCENTER, ds_in);
      TzDataRow row = idt.Rows[0];

      TzDBManager dbm = new TzDBManager(this, false, null);
      TzDataTable tbl = null;

      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);


      if ((error = dbm.dbSelect(out tbl)) != 0) return error;
      if (tbl.Rows.Count != 1)
        return TzCommandError.CouldNotModifyCostCenter;
      row = tbl.Rows[0];

      // The deleted item's own source, handed on to the row that used it as its source.
      int reentID = row[TzCostCenterFilter.CostCenterSourceRef].IntValue;

      bool recursive = row[TzCostCenterFilter.CostCenterIsRoot].BooleanValue;

      List<int> removeIDs = new List<int>();
      #region Adjustment needed
      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.Empty |
      TzCostCenterFilter.CostCenterID;

      // At most one row may use this item as its source, and more than one returns Failure before
      // anything is changed.
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterSourceRef, TzSQLOperator.Eq, row.ID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);

      tbl = null;
      if ((error = dbm.dbSelect(out tbl)) != 0) return error;

      if (tbl.Rows.Count > 1)
        return TzCommandError.Failure; // The select should return at most one record

      // Rejoins the chain: for A, B and C where B sources A and C sources B, deleting B makes C
      // source A.
      if(tbl.Rows.Count == 1)
      {
        int leafID = tbl.Rows[0].ID;
        dbm.Table = TzTable.T_COSTCENTER;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.FrnFlt = dbm.FrnFlt.Empty |
        TzCostCenterFrnFilter.CostCenterGeneratesDocument;

        dbm.UpdFlt = dbm.UpdFlt.Empty |
         TzCostCenterFilter.CostCenterSourceRef;

        dbm.DataRow[TzCostCenterFilter.CostCenterSourceRef].Value = reentID;
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, leafID, true);
        tbl = null;
        if ((error = dbm.dbUpdate(out tbl)) != 0) return error;
        AddOutTable(tbl.Rows[0].ExportToDataTable());
      }
      #endregion Adjustment needed

      #region Recursive delete
      // Breadth-first walk: each dequeued ID is marked for removal and its writable children are
      // fetched. Every child is marked, but only children flagged as root are queued, so the walk
      // goes no deeper below children that are not roots.
      if (recursive)
      {
        List<int> queueIDs = new List<int>();
        queueIDs.Add(row.ID);

        while (queueIDs.Count > 0)
        {
          // Takes from the front of the list, so items are processed level by level.
          int runID = queueIDs[0];
          removeIDs.Add(runID);
          queueIDs.RemoveAt(0);

          dbm.Table = TzTable.T_COSTCENTER;
          dbm.SelFlt = dbm.SelFlt.Empty |
          TzCostCenterFilter.CostCenterID |
          TzCostCenterFilter.CostCenterIsRoot |
          TzCostCenterFilter.CostCenterParentRef;

          dbm.Criteria.Add(TzCostCenterFilter.CostCenterParentRef, TzSQLOperator.Eq, runID, true);
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
          dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
          tbl = null;

          if ((error = dbm.dbSelect(out tbl)) != 0) return error;

          foreach (TzDataRow r in tbl.Rows)
          {
            recursive = r[TzCostCenterFilter.CostCenterIsRoot].BooleanValue;
            removeIDs.Add(r.ID);
            if (recursive)
              queueIDs.Add(r.ID);
          }
        }
      }
      else
      {
        removeIDs.Add(row.ID);
      }
      #endregion Recursive delete

      // Builds a table holding only IDs and passes it to TzRemover, which performs the removal.
      // The same table is then returned as "CostCenterRemoved" so the caller knows which IDs went.
      if (removeIDs.Count > 0)
      {
        tbl = new TzDataTable(TzTable.T_COSTCENTER);
        foreach (int id in removeIDs)
        {
          TzDataRow r = tbl.NewRow();
          r.ID = id;
          tbl.Rows.Add(r);
        }

        System.Data.DataTable removeTable = tbl.Export(TzFilter.EmptyFilter | 
          TzCostCenterFilter.CostCenterID);

        TzRemover remover = new TzRemover(removeTable);
        if ((error = remover.Remove(this, ds_out)) != 0) return error;
        removeTable.TableName = "CostCenterRemoved";
        AddOutTable(removeTable);
      }

      // Reaching here means every call returned zero, so this returns that value.
      return error;
    }

    /// <summary>
    /// Returns one writable cost center of the client with its method rows ordered by method
    /// reference, together with the list of the other cost centers. The list is added to the output
    /// before these two tables.
    /// </summary>
    internal TzCommandError bllGetCCTreeItem()
    {
      TzCommandError error;
      if ((error = TzDataManager.CheckInputValues(this, TzTable.T_COSTCENTER,
        1 /* requires one input row */,
        TzFilter.EmptyFilter |
        TzCostCenterFilter.CostCenterID)) != 0) return error;

      TzDataTable idt = new TzDataTable(TzTable.T_COSTCENTER, ds_in);
      TzDataRow row = idt.Rows[0];

      TzDBManager dbm = new TzDBManager(this, false, null);
      TzDataTable tbl = null;

      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterFrnFilter.CostCenterGeneratesDocument;
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);

      if ((error = dbm.dbSelect(out tbl)) != 0) return error;
      if (tbl.Rows.Count != 1)
        return TzCommandError.CouldNotModifyCostCenter;

      dbm.Table = TzTable.T_COSTCENTERMETHOD;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.FrnFlt = dbm.FrnFlt.Empty |
        TzCostCenterMethodFrnFilter.CostCenterMethodRef |
        TzCostCenterMethodFrnFilter.CostCenterRef;
      // Matches method rows by the cost center reference, not by the method reference that the
      // save check uses.
      dbm.Criteria.Add(TzCostCenterMethodFilter.CostCenterRef, TzSQLOperator.Eq, row.ID, true);
      dbm.Order.Add(TzCostCenterMethodFrnFilter.CostCenterMethodRef);
      System.Data.DataTable mTable = null;
      if ((error = dbm.dbSelect(out mTable)) != 0) return error;

      if ((error = this.GetAllCostCenters(row.ID)) != 0) return error;

      AddOutTable(tbl);
      AddOutTable(mTable);
      return error;
    }



    /// <summary>
    /// Returns the postings of one cost center for the session's fiscal year, restricted to the
    /// client and to documents that are not read-only, with split debit and credit columns and a
    /// running balance.
    /// </summary>
    internal TzCommandError bllGetCCPostings()
    {
      TzCommandError error;
      if ((error = TzDataManager.CheckInputValues(this, TzTable.T_COSTCENTER,
        1 /* requires one input row */,
        TzFilter.EmptyFilter |
        TzCostCenterFilter.CostCenterID)) != 0) return error;

      TzDataTable idt = new TzDataTable(TzTable.T_COSTCENTER, ds_in);
      TzDataRow row = idt.Rows[0];

      TzDBManager dbm = new TzDBManager(this, false, null);
      TzDataTable tbl = null;

      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.All;
      dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterFrnFilter.CostCenterGeneratesDocument;
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.Eq, row.ID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);

      if ((error = dbm.dbSelect(out tbl)) != 0) return error;
      if (tbl.Rows.Count != 1)
        return TzCommandError.CouldNotModifyCostCenter;

      dbm.Table = TzTable.T_POSTING;
      dbm.SelFlt = dbm.SelFlt.Empty |
        TzPostingFilter.PostingValue |
        TzPostingFilter.PostingAccountRef |
        TzPostingFilter.PostingDebitCredit |
        TzPostingFilter.PostingID |
        TzPostingFilter.PostingDocumentRef |
        TzPostingFilter.PostingDate |
        TzPostingFilter.PostingCurrencyRef |
        TzPostingFilter.PostingCurrencyValue |
        TzPostingFilter.PostingVatCodeRef |
        TzPostingFilter.PostingVatValue |
        TzPostingFilter.PostingText |
        TzPostingFilter.PostingJournalTransactionRef |
        TzPostingFilter.PostingSecondaryCostCenter |
        TzPostingFilter.PostingPeriodRef |
        TzPostingFilter.PostingBaseNumberRef |
        TzPostingFilter.PostingSystemPeriodRef |
        TzPostingFilter.PostingExchangeRate;
      dbm.FrnFlt = dbm.FrnFlt.Empty |
        TzPostingFrnFilter.PostingAccountName |
        TzPostingFrnFilter.PostingAccountSelfCode |
        TzPostingFrnFilter.PostingAccountTypeSelfCode |
        TzPostingFrnFilter.PostingAccountTypeName |
        TzPostingFrnFilter.PostingCostCenterSelfCode |
        TzPostingFrnFilter.PostingCostCenterName |
        TzPostingFrnFilter.PostingCostCenterWorkPkgName |
        TzPostingFrnFilter.PostingCurrencyName |
        TzPostingFrnFilter.PostingDocumentNr |
        TzPostingFrnFilter.PostingFiscalYearName |
        TzPostingFrnFilter.PostingPeriodName |
        TzPostingFrnFilter.PostingSecondaryCostCenterSelfCode |
        TzPostingFrnFilter.PostingSecondaryCostCenterDesc |
        TzPostingFrnFilter.PostingSystemPeriodName |
        TzPostingFrnFilter.PostingJournalTransactionSelfCode |
        TzPostingFrnFilter.PostingJournalTransactionDesc |
        TzPostingFrnFilter.PostingBaseNumberName;

      dbm.Criteria.Add(TzPostingFrnFilter.PostingClientRef, TzSQLOperator.Eq, ClientID, true);
      dbm.Criteria.Add(TzPostingFrnFilter.PostingDocumentIsReadOnly, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzPostingFrnFilter.PostingFiscalYearID, TzSQLOperator.Eq, FiscalYearID, true);

      dbm.Criteria.Add(TzPostingFilter.PostingCostCenter, TzSQLOperator.Eq, row.ID, true);


      // Sorting by document number, then account name, fixes the order in which the running
      // balance builds up.
      dbm.Order.Add(TzPostingFrnFilter.PostingDocumentNr);
      dbm.Order.Add(TzPostingFrnFilter.PostingAccountName);

      TzDataTable pTbl = null;

      if ((error = dbm.dbSelect(out pTbl)) != 0) return error;

      // Debits add to the balance and credits subtract; e.g. a debit of 100 then a credit of 30
      // gives balances of 100 and 70. Each value goes into only one of the debit and credit
      // columns, and the other gets zero.
      decimal bal = 0;
      foreach (TzDataRow  r in pTbl.Rows)
      {

          decimal val = r[TzPostingFilter.PostingValue].DecimalValue;
          bool debit = r[TzPostingFilter.PostingDebitCredit].BooleanValue;
          r[TzPostingFrnFilter.PostingDebit].Value = debit ? val : 0;
          r[TzPostingFrnFilter.PostingCredit].Value = debit ? 0 : val;
          if (debit)
          {
              bal += val;
          }
          else
          {
              bal -= val;
          }
          r[TzPostingFrnFilter.PostingBalance].Value = bal;
      }
      AddOutTable(pTbl);
      return error;
    }

    /// <summary>
    /// Adds a "CostCenters" table of the client's writable cost centers that are neither roots nor
    /// document generators, sorted by self code. The given ID is excluded unless it is -1, which
    /// lists them all.
    /// </summary>
    private TzCommandError GetAllCostCenters(int costCenterID)
    {
      TzCommandError error;
      TzDBManager dbm = new TzDBManager(this, false, null);

      dbm.Table = TzTable.T_COSTCENTER;
      dbm.SelFlt = dbm.SelFlt.All;
      if (costCenterID != -1)
        dbm.Criteria.Add(TzCostCenterFilter.CostCenterID, TzSQLOperator.NotEq, costCenterID, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsRoot, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterIsReadOnly, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFrnFilter.CostCenterGeneratesDocument, TzSQLOperator.Eq, false, true);
      dbm.Criteria.Add(TzCostCenterFilter.CostCenterClientDBRef, TzSQLOperator.Eq, ClientID, true);
      dbm.Order.Add(TzCostCenterFilter.CostCenterSelfCode);

      System.Data.DataTable ccTable = null;
      if ((error = dbm.dbSelect(out ccTable)) != 0) return error;

      ccTable.TableName = "CostCenters";
      AddOutTable(ccTable);
      return error;
    }

    #endregion
  }
}
