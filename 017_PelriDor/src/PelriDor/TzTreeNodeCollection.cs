/*
 * Typed view over a WinForms TreeNodeCollection. Every call forwards to the wrapped collection, so
 * changes made through either side show up in both, and reads are cast to TzTreeNode.
 */
using System.Collections;
using System.Windows.Forms;

namespace PelriDor;

public class TzTreeNodeCollection : IEnumerable
{
  //*********************************************************************************

  private TreeNodeCollection m_nodes;

  //*********************************************************************************

  public TzTreeNodeCollection(TreeNodeCollection nodes)
  {
    m_nodes = nodes;
  }

  //*********************************************************************************

  public TzTreeNode this[int index]
  {
    // A node that is not a TzTreeNode yields null here instead of throwing.
    get { return m_nodes[index] as TzTreeNode; }
    set { m_nodes[index] = value; }
  }

  //*********************************************************************************

  public int Count
  {
    get { return m_nodes.Count; }
  }

  public TreeNodeCollection RealNodes
  {
    get { return m_nodes; }
  }


  //*********************************************************************************

  public int Add(TzTreeNode node)
  {
    return m_nodes.Add(node);
  }

  public void Remove(TzTreeNode node)
  {
    m_nodes.Remove(node);
  }

  public void Clear()
  {
    m_nodes.Clear();
  }

  /// <summary>
  /// Yields the underlying TreeNode objects uncast, so foreach callers should type-test each item.
  /// </summary>
  public IEnumerator GetEnumerator()
  {
    return m_nodes.GetEnumerator();
  }

  //*********************************************************************************
}
