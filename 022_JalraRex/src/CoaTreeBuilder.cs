/*
 * Orders a table of tree-view rows so that each father row is followed by its children, with
 * siblings in the order given by their previous-row links. Sort sorts the rows by code and splits
 * them into one CoaTreeBuilder per fmtID:columnID pair. Each builder routes rows into a TreeGroup
 * keyed by father ID; rows with fmtID -1 borrow a fmtID from their father or previous row when
 * they can. TreeGroup.Processing links each group into a Prev/Next chain and rewrites the father
 * and previous IDs to match. Build then walks the groups depth-first, and problems are flagged in
 * tkIsModified (1 warning, 2 error) and reported to the manager when one is given.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using IxtaVik;
using StringDictionary = System.Collections.Generic.Dictionary<string, object>;

// 5200 CoatreeView
//5210 phi.FatherID negativo
//5211 FatherID (groupId) da inserire
//5212 FatherID (groupId) non presente
//5213 Errore (modifica posizione conto)

namespace JalraRex
{
    /// <summary>
    /// One instance per fmtID:columnID pair; it holds that pair's groups and, after Build, its rows
    /// in final order.
    /// </summary>
    class CoaTreeBuilder
    {
        #region Private Class TreeElement

        /// <summary>
        /// Wraps one row; groupID and prevID read and write the row's father and previous columns
        /// directly, so setting them changes the row itself.
        /// </summary>
        internal class TreeElement
        {
            internal readonly TzDataRow Row;
            internal int ID
            {
                get {return Row.ID;}
            }
            internal string Code
            {
                get { return Row[TzCOATreeViewFilter.tvCode].StringTrimValue; }
            }
            internal string Name
            {
                get { return Row[TzCOATreeViewFilter.tvDescription].StringTrimValue; }
            }
            internal int groupID
            {
                get
                {
                    return Row[TzCOATreeViewFilter.tvFatherID].IntValue; ;
                }
                set
                {
                    Row[TzCOATreeViewFilter.tvFatherID].Value = value;
                }
            }
            internal int prevID
            {
                get
                {
                    return Row[TzCOATreeViewFilter.tvPreviousID].IntValue; ;
                }
                set
                {
                    Row[TzCOATreeViewFilter.tvPreviousID].Value = value;
                }
            }
            /// <summary>
            /// Chain links set only by TreeGroup.Processing; null means nothing has been linked on
            /// that side yet.
            /// </summary>
            internal TreeElement Prev;
            internal TreeElement Next;

            internal TreeElement(TzDataRow Row)
            {
                this.Row = Row;
            }
            public override string ToString()
            {
                return "TreeElement: " + this.ID.ToString() + ", " + "Code = " + this.Code;
            }
        }
        /// <summary>
        /// Compares by trimmed code; both arguments are cast, so they must be TreeElements.
        /// </summary>
        internal class TreeElementComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                TreeElement ob1 = (TreeElement)x;
                TreeElement ob2 = (TreeElement)y;
                return string.Compare(ob1.Code, ob2.Code);
            }
        }

        #endregion

        #region Private Class TreeGroup

        /// <summary>
        /// Holds the elements whose father is this group's ID (0 is the top level) and rebuilds
        /// their sibling order.
        /// </summary>
        internal class TreeGroup
        {
            List<TreeElement> m_Elements = new List<TreeElement>();
            /// <summary>
            /// Lookup by row ID, used to find an element's previous sibling; Add throws on a
            /// duplicate ID.
            /// </summary>
            Dictionary<int, TreeElement> hashElements = new Dictionary<int, TreeElement>();
            internal readonly int ID;
            internal bool success;

            internal TreeGroup(int ID)
            {
                this.ID = ID;
            }
            internal List<TreeElement> Elements
            {
                get { return m_Elements; }
            }

            /// <summary>
            /// Rows with prevID 0 go to the front so that Processing meets a first-child candidate
            /// before the rows linked after it.
            /// </summary>
            internal void AddElement(TreeElement element)
            {
                if (element.prevID == 0)
                {
                    this.m_Elements.Insert(0, element);
                }
                else
                {
                    this.m_Elements.Add(element);
                }

                this.hashElements.Add(element.ID, element);
            }
            /// <summary>
            /// Position after the previous sibling in list: 0 when prevID is 0, e.g. 3 when the
            /// previous element sits at index 2, and -1 when it is not found.
            /// </summary>
            internal int GetIndex(TreeElement element, ArrayList list)
            {
                int prevID = element.prevID;
                if (prevID == 0)
                    return 0;

                int index = 0;
                foreach (TreeElement ele in list)
                {
                    if (ele.ID == prevID)
                        return index+1;

                    ++index;
                }

                return -1;
            }

            /// <summary>
            /// Rebuilds the group's order in three steps and returns true if any element ends with
            /// a nonzero tkIsModified or if an exception occurs. On the normal path every element
            /// ends with this groupID and with prevID set to the ID of the element before it, 0 for
            /// the first.
            /// </summary>
            internal bool Processing(int groupID, TzCOATreeViewManager manager)
            {
                bool isError = false;

                TreeElement head = null;
                TreeElement tmpHead = null;
                TreeElement tmpTail = null;

                List<int> checkElements = new List<int>();
                List<TreeElement> EleNotInList = new List<TreeElement>();

                // Snapshot of the order on entry, used both to check that no element was lost and
                // to restore that order in the catch block.
                List<TreeElement> oldList = new List<TreeElement>(this.m_Elements);

                try
                {
                    // 1 - costruisco i diramenti
                    foreach (TreeElement element in m_Elements)
                    {
                        // The first prevID-0 element whose father matches becomes head; any other
                        // prevID-0 element is set aside and marked as a warning unless it already
                        // has a flag.
                        if (element.prevID == 0)
                        {
                            if (head == null && element.groupID == groupID)
                            {
                                head = element;
                            }
                            else
                            {
                                EleNotInList.Add(element);
                                if (element.Row[TzCOATreeViewFrnFilter.tkIsModified].IntValue == 0)
                                    element.Row[TzCOATreeViewFrnFilter.tkIsModified].Value = 1; //1 - warning
                            }
                        }
                        else
                        {
                            // The element is hung after the end of the chain that already follows
                            // its previous sibling. If B and C both name A, B follows A, then C
                            // walks A→B, is placed after B and is marked as a warning because it
                            // moved.
                            if (this.hashElements.ContainsKey(element.prevID))
                            {
                                bool changed = false;
                                TreeElement previous = hashElements[element.prevID];

                                checkElements.Clear();
                                while (previous.Next != null)
                                {
                                    // A repeated ID while walking Next means a loop; the exception
                                    // sends control to the catch fallback.
                                    if (checkElements.Contains(previous.ID)) throw new Exception("Circular link 1");
                                    checkElements.Add(previous.ID);
                                    previous = previous.Next;
                                    changed = true;
                                }

                                if (changed && element.Row[TzCOATreeViewFrnFilter.tkIsModified].IntValue == 0)
                                    element.Row[TzCOATreeViewFrnFilter.tkIsModified].Value = 1; //1 - warning

                                // A tail that already has a Prev is part of a chain, so a warning
                                // set on it earlier is cleared and it is dropped from the
                                // set-aside list.
                                if (previous.Prev != null)
                                {
                                	if(previous.Row[TzCOATreeViewFrnFilter.tkIsModified].IntValue == 1)
                                	{
                                        previous.Row[TzCOATreeViewFrnFilter.tkIsModified].Value = 0;
                                        EleNotInList.Remove(previous);
                                    }
                                }

                                previous.Next = element;
                                element.Prev = previous;

                                // First element linked after another; it becomes the start point
                                // when no valid head was found.
                                if (tmpHead == null)
                                    tmpHead = element;
                            }
                            else
                            {
                                // The previous sibling is not in this group, so the element is set
                                // aside with a warning.
                                EleNotInList.Add(element);
                                if (element.Row[TzCOATreeViewFrnFilter.tkIsModified].IntValue == 0)
                                    element.Row[TzCOATreeViewFrnFilter.tkIsModified].Value = 1; //1 - warning
                            }
                        }
                    }

                    if (head == null)
                    {
                        head = tmpHead;
                    }
                    m_Elements.Clear();

                    // 2 - aggiungo il ramo in lista
                    if (head != null)
                    {
                        TreeElement iter = head;
                        checkElements.Clear();

                        // tmpHead may sit in the middle of a chain, so walk back to its start
                        // first, then forward, adding every linked element in order.
                        while (iter.Prev != null)
                        {
                            if (checkElements.Contains(iter.ID)) throw new Exception("Circular link 2");
                            checkElements.Add(iter.ID);
                            iter = iter.Prev;
                        }

                        checkElements.Clear();
                        while (iter != null)
                        {
                            if (checkElements.Contains(iter.ID)) throw new Exception("Circular link 3");
                            checkElements.Add(iter.ID);
                            m_Elements.Add(iter);
                            iter = iter.Next;
                        }
                    }

                    // 3 - Ricostruisco la lista dove non presenti
                    if (EleNotInList.Count > 0)
                    {
                        // Set-aside elements not yet placed are inserted with the chains that
                        // follow them at the front of the list, in set-aside order. With main
                        // chain [A,B] and set-aside X whose Next is Y, the result is [X,Y,A,B].
                        int index = 0;
                        foreach (TreeElement ele in EleNotInList)
                        {
                            if (!m_Elements.Contains(ele))
                            {
                                TreeElement iter = ele;
                                checkElements.Clear();

                                while (iter != null)
                                {
                                    if (checkElements.Contains(iter.ID)) throw new Exception("Circular link 4");
                                    checkElements.Add(iter.ID);
                                    m_Elements.Insert(index++, iter);
                                    iter = iter.Next;
                                }
                            }
                        }
                    }

                    // Every element present on entry must have been placed again; otherwise the
                    // exception sends control to the fallback.
                    foreach (TreeElement ele in oldList)
                    {
                        if (!m_Elements.Contains(ele)) throw new Exception("Circular link 5");
                    }

                    // Father and previous IDs are rewritten from list position, so the rows' links
                    // match the final order; each element with a flag is reported.
                    for (int index = 0; index < m_Elements.Count; index++)
                    {
                        TreeElement ele = m_Elements[index];
                        if (ele.Row[TzCOATreeViewFrnFilter.tkIsModified].IntValue != 0)
                        {
                            isError = true;

                            if (manager != null) 
                                manager.AddError(new TzWarningItem(TzCommandError.coaTreeViewManagerErrorChangePosition, ele.Row, null));
                        }

                        ele.groupID = groupID;
                        ele.prevID = index == 0 ? 0 : m_Elements[index - 1].ID;
                    }
                }
                catch (Exception exc)
                {
                    // Fallback: restore the order on entry and chain the rows in that order. The
                    // first gets prevID 0, and each later row gets the ID of the row before it;
                    // every row is reported as a position error.
                    isError = true;
                    m_Elements.Clear();
                    m_Elements.AddRange(oldList);

                    int index = 0;
                    foreach (TreeElement ele in oldList)
                    {
                        ele.prevID = index;//push
                        ele.groupID = groupID;
                        index = ele.ID;

                        if (manager != null)
                            manager.AddError(new TzWarningItem(TzCommandError.coaTreeViewManagerErrorChangePosition, ele.Row, null));
                    }
                }

                return isError;
            }

            public override string ToString()
            {
                return "TreeGroup: ID=" + this.ID.ToString();
            }
        }

        #endregion


        #region Private Class TzCoaComparer
        /// <summary>
        /// Orders rows by untrimmed code with string.CompareTo.
        /// </summary>
        internal class CoaComparer : IComparer<TzDataRow>
        {
            public int Compare(TzDataRow x, TzDataRow y)
            {
                string ob1 = x[TzCOATreeViewFilter.tvCode].StringValue;
                string ob2 = y[TzCOATreeViewFilter.tvCode].StringValue;
                return ob1.CompareTo(ob2);
            }
        }
        #endregion

        #region Private Dictionary
        /// <summary>
        /// Rows in final depth-first order, filled by Build.
        /// </summary>
        private List<TreeElement> m_Elements = new List<TreeElement>();
        /// <summary>
        /// Groups still to be processed, keyed by father ID; Process removes each one as it handles
        /// it.
        /// </summary>
        private Dictionary<int, TreeGroup> m_Groups = new Dictionary<int, TreeGroup>();
        #endregion

        #region Internal Dictionary
        /// <summary>
        /// Rows of this builder by ID, used to drop duplicate IDs and to find a father row that
        /// must become a group.
        /// </summary>
        internal Dictionary<int, TzDataRow> dictRows = new Dictionary<int, TzDataRow>();
        /// <summary>
        /// Elements actually added, so that Build can apply replaceParents.
        /// </summary>
        internal Dictionary<int, TreeElement> dictElements = new Dictionary<int, TreeElement>();
        /// <summary>
        /// Maps a swapID from GetPosition to the ID of the forced element last placed for it; Build
        /// applies it.
        /// </summary>
        internal Dictionary<int, int> replaceParents = new Dictionary<int, int>();
        #endregion Internal Dictionary

        internal CoaTreeBuilder()
        {
        }
       
        internal List<TreeElement> Elements
        {
            get { return m_Elements; }
        }

        /// <summary>
        /// Wraps each DataRow in a TzDataRow in a new table, then sorts that table.
        /// </summary>
        internal static TzDataTable Sort(DataTable dt, TzCOATreeViewManager manager, out bool isExistErrors)
        {
            TzDataTable newDt = new TzDataTable(TzTable.tMpCOATreeView);
            foreach (DataRow dr in dt.Rows)
            {
                newDt.Rows.Add(new TzDataRow(dr));
            }

            return Sort(newDt, manager, out isExistErrors);
        }

        /// <summary>
        /// Returns a new table holding each builder's rows in tree order, with builders in order of
        /// first use. Rows left without an fmtID follow at the end. Rows removed as duplicate IDs
        /// are absent, and isExistErrors is true if any group reported an error.
        /// </summary>
        internal static TzDataTable Sort(TzDataTable dt, TzCOATreeViewManager manager, out bool isExistErrors)
        {
            // Keeps each row's original position in tkRightIndex before the sort by code changes
            // it.
            int counter = 0;
            foreach (TzDataRow dr in dt.Rows)
            {
                dr[TzCOATreeViewFrnFilter.tkRightIndex].Value = counter++;
            }

            dt.Rows.Sort(new CoaComparer());
            isExistErrors = false;

            TzDataTable newDt = new TzDataTable(TzTable.tMpCOATreeView);
            CoaTreeBuilder tb = null;
            Dictionary<string, CoaTreeBuilder> dictBuilders = new Dictionary<string, CoaTreeBuilder>();
            List<CoaTreeBuilder> builders = new List<CoaTreeBuilder>();
            Dictionary<int, TzDataRow> tmpElements = new Dictionary<int, TzDataRow>();

            // First pass: clear flags, and for each row with fmtID -1 note its father and previous
            // IDs so the second pass can capture those rows and borrow their fmtID.
            foreach (TzDataRow busyRow in dt.Rows)
            {
                busyRow[TzCOATreeViewFrnFilter.tkIsModified].Value = 0;
                if (busyRow[TzCOATreeViewFilter.tvFmtID].IntValue == -1)
                {
                    int fID = busyRow[TzCOATreeViewFilter.tvFatherID].IntValue;
                    int pID = busyRow[TzCOATreeViewFilter.tvPreviousID].IntValue;
                    if (fID != 0 && !tmpElements.ContainsKey(fID))
                        tmpElements.Add(fID, null);

                    if (pID != 0 && !tmpElements.ContainsKey(pID))
                        tmpElements.Add(pID, null);

                    if (manager != null)
                        manager.AddError(new TzWarningItem(TzCommandError.coaTreeViewManagerErrorGroupIDNegative, busyRow, null));
                }
            }

            // Second pass: the index advances by hand because duplicates are removed in place.
            // Each fmtID:columnID key, e.g. "3:1", gets a builder with root group 0. A row with ID
            // > 0 already seen by that builder is removed from dt, and rows with tvLocked 2 get a
            // group of their own ID.
            for (int index = 0; index < dt.Rows.Count;)
            {
                TzDataRow row = dt.Rows[index];

                int ID = row.ID;
                int fmtID = row[TzCOATreeViewFilter.tvFmtID].IntValue;
                int columnID = row[TzCOATreeViewFilter.tvColumnID].IntValue;

                if (tmpElements.Count > 0 && tmpElements.ContainsKey(ID))
                   tmpElements[ID] = row;

                if (fmtID == -1)
                    ++index;
                else
                {
                    string key = string.Format("{0}:{1}", fmtID, columnID);

                    if (dictBuilders.ContainsKey(key))
                        tb = dictBuilders[key];
                    else
                    {
                        tb = new CoaTreeBuilder();
                        tb.CreateGroup(0);
                        dictBuilders.Add(key, tb);
                        builders.Add(tb);
                    }

                    if (ID > 0)
                    {
                        if (tb.dictRows.ContainsKey(ID))
                        {
                            dt.Rows.RemoveAt(index);
                            continue;
                        }
                        else
                        {
                            tb.dictRows.Add(ID, row);
                        }
                    }

                    if (row[TzCOATreeViewFilter.tvLocked].IntValue == 2)
                        tb.CreateGroup(row.ID);

                    ++index;
                }
            }

            List<TzDataRow> rowNotSetGroupId = new List<TzDataRow>();
            List<TzDataRow> rowToSpecialForce = new List<TzDataRow>();

            foreach (TzDataRow row in dt.Rows)
            {
                int rowToSet_ID = row.ID;
                int groupID = row[TzCOATreeViewFilter.tvFatherID].IntValue;
                int prevID = row[TzCOATreeViewFilter.tvPreviousID].IntValue;
                int rowToSet_fmtID = row[TzCOATreeViewFilter.tvFmtID].IntValue;
                int rowToSet_columnID = row[TzCOATreeViewFilter.tvColumnID].IntValue;

                // A row naming itself as previous or father gets -1 instead, so it cannot link to
                // itself.
                if (prevID == rowToSet_ID)
                   row[TzCOATreeViewFilter.tvPreviousID].Value = prevID = -1;
                if (groupID == rowToSet_ID)
                    row[TzCOATreeViewFilter.tvFatherID].Value = groupID = -1;

                // Borrow the fmtID of the father row first, then of the previous row. If both are
                // unknown, the row is reported and appended unchanged at the end of the result.
                if (rowToSet_fmtID == -1)
                {

                    if(tmpElements.ContainsKey(groupID) && tmpElements[groupID] != null)
                    {
                        rowToSet_fmtID = tmpElements[groupID][TzCOATreeViewFilter.tvFmtID].IntValue;
                        row[TzCOATreeViewFilter.tvFmtID].Value = rowToSet_fmtID;
                    }
                    else if (tmpElements.ContainsKey(prevID) && tmpElements[prevID] != null)
                    {
                        rowToSet_fmtID = tmpElements[prevID][TzCOATreeViewFilter.tvFmtID].IntValue;
                        row[TzCOATreeViewFilter.tvFmtID].Value = rowToSet_fmtID;
                    }

                    if(rowToSet_fmtID == -1)
                    {
                        if(manager != null)
                            manager.AddError(new TzWarningItem(TzCommandError.coaTreeViewManagerErrorFatherIDMiss, row, null));

                        rowNotSetGroupId.Add(row);
                        continue;
                    }
                    else
                    {
                        if (manager != null)
                            manager.AddError(new TzWarningItem(TzCommandError.coaTreeViewManagerErrorFatherIDSetup, row, null));
                    }
                }

                // The key must already exist from the second pass; the dictionary indexer throws
                // otherwise.
                string key2 = string.Format("{0}:{1}", rowToSet_fmtID, rowToSet_columnID);

                tb = dictBuilders[key2];

                // A father row that is in this builder but has no group turns into one when its
                // tvLocked is 7: tvLocked becomes 2, the code takes the description value and the
                // description takes the precision value. With a manager the change is written
                // through its dbm, and a failed update throws with the localized error text.
                if(!tb.GroupExist(groupID) && tb.dictRows.ContainsKey(groupID))
                {
                    TzDataRow ddRow = tb.dictRows[groupID];
                    if (ddRow[TzCOATreeViewFilter.tvLocked].IntValue == 7) //Leaf
                    {
                        ddRow[TzCOATreeViewFilter.tvLocked].Value = (byte)2;

                        ddRow[TzCOATreeViewFilter.tvCode].Value = ddRow[TzCOATreeViewFilter.tvDescription].Value;
                        ddRow[TzCOATreeViewFilter.tvDescription].Value = ddRow[TzCOATreeViewFilter.tvPrecision].Value;

                        if (manager != null)
                        {
                            TzDBManager tmpDbm = manager.dbm;
                            tmpDbm.DataRow = ddRow;
                            tmpDbm.UpdFlt = tmpDbm.UpdFlt.Empty | TzCOATreeViewFilter.tvLocked | TzCOATreeViewFilter.tvCode | TzCOATreeViewFilter.tvDescription;
                            tmpDbm.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.opEqual, groupID, true);
                            TzCommandError result = tmpDbm.dbUpdate();
                            if (result != TzCommandError.success) 
                                throw new Exception(TzLocalization.GetEnumText(result));
                        }

                        tb.CreateGroup(groupID);
                    }
                }

                // Rows whose father has no group are kept back until every other row is placed.
                if (!tb.AddElement(row, manager, false))
                {
                    rowToSpecialForce.Add(row);
                }
            }

            // Kept-back rows are placed in code order with force, which asks the manager for a
            // position, and each is reported as a position error.
            if (rowToSpecialForce.Count > 0)
            {
                rowToSpecialForce.Sort(new CoaComparer());
                foreach(TzDataRow row in rowToSpecialForce)
                {
                    int fmtID = row[TzCOATreeViewFilter.tvFmtID].IntValue;
                    int columnID = row[TzCOATreeViewFilter.tvColumnID].IntValue;
                    string key = string.Format("{0}:{1}", fmtID, columnID);

                    tb = dictBuilders[key];

                    if (manager != null)
                        manager.AddError(new TzWarningItem(TzCommandError.coaTreeViewManagerErrorChangePosition, row, null));

                    tb.AddElement(row, manager, true);
                }
            }

            // Build each builder and append its ordered rows.
            foreach (CoaTreeBuilder t in builders)
            {
                if (t.Build(manager))
                    isExistErrors = true;

                 foreach (TreeElement ele in t.Elements)
                    newDt.Rows.Add(ele.Row);
            }

            if (rowNotSetGroupId.Count > 0)
            {
                newDt.Rows.AddRows(rowNotSetGroupId);
            }

            return newDt;
        }

        /// <summary>
        /// Returns the existing group for the ID or registers a new one.
        /// </summary>
        TreeGroup CreateGroup(int groupID)
        {
            if (this.GroupExist(groupID))
                return m_Groups[groupID];
            
            TreeGroup group = new TreeGroup(groupID);
            m_Groups.Add(groupID, group);
            return group;
        }

        bool GroupExist(int groupID)
        {
            return m_Groups.ContainsKey(groupID);
        }

        /// <summary>
        /// Returns false only when the row's father has no group and force is false. With force and
        /// no manager, the row goes into group 0 with its own prevID. With a manager, GetPosition
        /// supplies prevID, groupID and swapID, and a failure throws. Either way the row is flagged
        /// 2.
        /// </summary>
        bool AddElement(TzDataRow row, TzCOATreeViewManager manager, bool force)
        {
            TreeElement element = new TreeElement(row);

            int groupID = 0;
            int prevID = element.prevID;
            int swapID = -1;

            if (this.GroupExist(element.groupID))
                groupID = element.groupID;
            else
            {
                if(!force)
                    return false;
                
                if (manager != null)
                {
                    TzCommandError result = manager.GetPosition(row, ref prevID, ref groupID, ref swapID);
                    if (result != TzCommandError.success)
                        throw new Exception(TzLocalization.GetEnumText(result));
                
                    element.groupID = groupID;
                    element.prevID = prevID;

                    // For two forced rows R1 and R2 with swapID 5: R1 stores 5→R1; R2 takes prevID
                    // R1 and stores 5→R2. Build then gives element 5 prevID R2, so the order is
                    // R1, R2, 5.
                    if (swapID != -1)
                    {
                        if (this.replaceParents.ContainsKey(swapID))
                        {
                            int tmp = this.replaceParents[swapID];
                            this.replaceParents[swapID] = element.ID;
                            element.prevID = tmp;
                        }
                        else
                        {
                            this.replaceParents.Add(swapID, element.ID);
                        }
                    }
                }

                row[TzCOATreeViewFrnFilter.tkIsModified].Value = 2; //2 - error
            }

            this.CreateGroup(groupID).AddElement(element);

            this.dictElements.Add(element.ID, element);
            return true;
        }
        /// <summary>
        /// replaceParents is applied first so prevIDs are final before chains are built. Group 0 is
        /// processed first, then any group not reached through a processed element, taking
        /// whichever key the dictionary enumerates first. The loop ends because each Process call
        /// removes its key.
        /// </summary>
        bool Build(TzCOATreeViewManager manager)
        {
            foreach (int prevID in this.replaceParents.Keys)
            {
                if (this.dictElements.ContainsKey(prevID))
                    dictElements[prevID].prevID = this.replaceParents[prevID];
            }

            bool isError = false;
            m_Elements.Clear();
            if (m_Groups.Count > 0 && m_Groups.ContainsKey(0) && this.Process(0, manager)) isError = true;

            while (this.m_Groups.Count > 0)
            {
                System.Collections.IEnumerator enumerator = m_Groups.Keys.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    int key = (int)enumerator.Current;
                    if (this.Process(key, manager)) isError = true;
                }
            }

            return isError;
        }


        /// <summary>
        /// The group is removed before processing, so a father link back to an already handled
        /// group is not followed again. Each element is added and followed at once by its own
        /// group, giving depth-first order: root [A,B] with group A [A1] yields A, A1, B.
        /// </summary>
        private bool Process(int key, TzCOATreeViewManager manager)
        {
            bool isError = false;

            TreeGroup head = m_Groups[key];
            this.m_Groups.Remove(key);
            isError = head.Processing(key, manager);

            foreach (TreeElement ele in head.Elements)
            {
                m_Elements.Add(ele);
                if (this.m_Groups.ContainsKey(ele.ID))
                {
                    if (this.Process(ele.ID, manager)) isError = true;
                }
            }

            return isError;
        }
    }
}
