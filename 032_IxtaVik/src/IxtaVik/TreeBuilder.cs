/*
 * Turns a flat list of items into a depth-first ordered list, where each group is followed by all
 * of its members at every depth. The public Build first indexes items by ID, marks which are
 * groups and buckets them by group FID, with 0 as the root. The private Build then orders each
 * bucket and recurses into member groups. Within a bucket the items form a chain: each item's
 * parent FID is the ID of the item before it, and the first item has 0. The index fields are
 * rebuilt on each public Build call.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik;

public class TreeBuilder<T>
{
    public readonly Func<IEnumerable<T>> GetItemsFunc;
    public readonly Func<T, int> GetIDFunc;
    public readonly Func<T, bool> IsGroupFunc;
    public readonly Func<T, int> GetGroupFIDFunc;
    public readonly Func<T, int> GetParentFIDFunc;
    /// <summary>
    /// Called for a group and each of its members at every depth below it, not only its direct
    /// members.
    /// </summary>
    public readonly Action<T, T> ItemsFunc;

    private Dictionary<int, T> dictElements;
    private Dictionary<int, T> dictGroups;
    private Dictionary<int, List<T>> dictGroupElements;
    private List<int> listGroupProcessed;

    public TreeBuilder(Func<IEnumerable<T>> getItemsFunc, Func<T, int> getIDFunc, Func<T, bool> isGroupFunc, Func<T, int> getGroupFIDFunc, Func<T, int> getParentFIDFunc, Action<T, T> itemsFunc)
    {
        GetItemsFunc = getItemsFunc;
        GetIDFunc = getIDFunc;
        IsGroupFunc = isGroupFunc;
        GetGroupFIDFunc = getGroupFIDFunc;
        GetParentFIDFunc = getParentFIDFunc;
        ItemsFunc = itemsFunc;
    }

    public List<T> Build()
    {
        dictElements = [];
        dictGroups = [];
        dictGroupElements = [];
        // The root bucket always exists, so an empty item source still gives an empty list; a
        // repeated ID makes Dictionary.Add throw.
        dictGroupElements.Add(0, []);
        listGroupProcessed = [];
        foreach (var item in GetItemsFunc())
        {
            this.dictElements.Add(GetIDFunc(item), item);
            if (IsGroupFunc(item))
                this.dictGroups.Add(GetIDFunc(item), item);
            var groupID = GetGroupFIDFunc(item);
            List<T> listElements = null;
            if (this.dictGroupElements.ContainsKey(groupID))
                listElements = this.dictGroupElements[groupID];
            else
            {
                listElements = [];
                this.dictGroupElements.Add(groupID, listElements);
            }
            listElements.Add(item);
        }
        List<T> listTree = [];
        Build(listTree, 0);
        return listTree;
    }

    private void Build(List<T> listTree, int groupID)
    {
        if (groupID != 0 && !dictGroups.ContainsKey(groupID))
            throw new Exception("Build Tree: group unknown");
        if (!dictGroupElements.ContainsKey(groupID))
            return;
        List<T> baseElements = dictGroupElements[groupID];
        List<T> listCurrentElements = [];
        Dictionary<int, T> dictParentsElements = [];
        // Removing the bucket and marking the group processed means a group reached a second time
        // adds no members. Members of groups never reached from the root are left out of the
        // result without any error.
        dictGroupElements.Remove(groupID);
        listGroupProcessed.Add(groupID);
        foreach (var item in baseElements)
        {
            var parentID = GetParentFIDFunc(item);
            if (dictParentsElements.ContainsKey(parentID))
                throw new Exception("Build Tree: parent duplicated problem");
            dictParentsElements.Add(parentID, item);
        }
        // Walks the chain from 0: with A (ID 1, parent 0) and B (ID 2, parent 1), it yields A then
        // B. A gap or a cycle leaves items unreached, and the walk throws.
        int parentElementID = 0;
        while (dictParentsElements.Count > 0)
        {
            if (!dictParentsElements.ContainsKey(parentElementID))
                throw new Exception("Build Tree: parent problem");
            var item = dictParentsElements[parentElementID];
            dictParentsElements.Remove(parentElementID);
            listCurrentElements.Add(item);
            parentElementID = GetIDFunc(item);
        }

        foreach (T element in listCurrentElements)
        {
            listTree.Add(element);
            List<T> subElements = [];
            if (IsGroupFunc(element) && !listGroupProcessed.Contains(GetIDFunc(element)))
            {
                // subElements receives the whole subtree, so with group A holding C and root order
                // A, B, the result is A, C, B and ItemsFunc(A, C) is called.
                Build(subElements, GetIDFunc(element));
                foreach (T subElem in subElements)
                {
                    ItemsFunc(element, subElem);
                }
            }
            listTree.AddRange(subElements);
        }
    }

}
