/*
 * Tree view whose Nodes property returns a TzTreeNodeCollection wrapper over the base nodes, and
 * which raises NodeSelected after each selection. A 50 ms timer's tick handler can raise the same
 * event. Before raising it, the handler detaches itself and stops the timer, so each subscription
 * fires once. Disposal disposes the top-level TzTreeNode items and the timer.
 */
namespace PelriDor;
using System.ComponentModel;
using System.Windows.Forms;


public class TzTreeView : TreeView
{
  //*********************************************************************************

  private TzTreeNodeCollection m_Nodes;
  public event TreeViewEventHandler NodeSelected;
  private System.Windows.Forms.Timer timer;

  //*********************************************************************************

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public new TzTreeNodeCollection Nodes
  {
    get { return m_Nodes; }
  }

  //*********************************************************************************

  public TzTreeView()
  {
    InitControl();
    InitializeComponent();
  }

  //*********************************************************************************

  private void InitControl()
  {
    SetStyle(ControlStyles.SupportsTransparentBackColor, true);

    // Built in the constructor, so Nodes is non-null for the whole life of the control.
    m_Nodes = new TzTreeNodeCollection(base.Nodes);

    timer = new System.Windows.Forms.Timer();
    timer.Interval = 50; //50ms задержки таймаута шелчка, если последующий не был
  }

  //*********************************************************************************

  private void DoneControl()
  {
    // Only top-level nodes are visited, because the wrapper enumerates the root collection; child
    // nodes are not disposed here.
    foreach (TreeNode node in m_Nodes)
    {
      if (node is TzTreeNode)
      {
        (node as TzTreeNode).Dispose();
      }
    }

    if (timer != null)
    {
      timer.Dispose();
      timer = null;
    }
  }

  //*********************************************************************************

  protected override CreateParams CreateParams
  {
    get
    {
      CreateParams result = base.CreateParams;
      result.Style = result.Style | 0x100000; // add WS_HSCROLL
      return result;
    }
  }
  /// <summary>
  /// base.OnAfterSelect runs first, so AfterSelect handlers see the change before NodeSelected
  /// does. The new args wrap SelectedNode with an Action of Unknown.
  /// </summary>
  protected override void OnAfterSelect(TreeViewEventArgs e)
  {
    base.OnAfterSelect(e);

    if (NodeSelected != null)
    {
      NodeSelected(this, new TreeViewEventArgs(SelectedNode));
    }

  }

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      DoneControl();
    }

    base.Dispose(disposing);
  }

  //*********************************************************************************

  #region Component Designer generated code
  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
  }
  #endregion

  private void timer_Tick(object sender, System.EventArgs e)
  {
    timer.Tick -= new System.EventHandler(this.timer_Tick);
    timer.Stop();

    if (NodeSelected != null)
    {
      NodeSelected(this, new TreeViewEventArgs(SelectedNode));
    }
  }
}
