/*
 * Shows a dialog for picking a server name, either from a recent-used list or from a network list
 * that a background loop keeps refreshing. InitForm fills the recent list from the manager's
 * settings, and OnShown starts a long-running task that probes candidate hosts by opening a TCP
 * connection to TzTypesSettings.ServerPort. The task hands the servers it finds through
 * ExecuteAction to FillServers. DoneForm sets isExit and cancels the token, which stops the loop.
 * After the dialog closes, Server, isRecent and RecentServers read the selection of whichever tab
 * is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using PelriDor;
using PelvaTor;
using System.Net;
using System.Net.Sockets;

namespace DradaVel
{
  [ComVisible(false)]
  public class TzFormObbenixServers : TzForm
  {
    #region IContainer
    private TzTabControl tabControl;
    private TzTabPage pageRecent;
    private System.Windows.Forms.ListView lv_Servers;
    private System.Windows.Forms.ImageList imageList;
    private System.ComponentModel.IContainer components;
    private TzTabPage pageNetwork;
    private TzButton btn_OK;
    private TzButton btn_Cancel;
    private ListView lv_Recent;
    /// <summary>
    /// Created in OnShown, then cancelled, disposed and set back to null in DoneForm.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource;
    /// <summary>
    /// Set by DoneForm and checked at the top of each pass of the search loop, alongside the token.
    /// </summary>
    private bool isExit = false;
    private TzLabel lbl_RetrievingData;
    private TzContextMenuStrip cm_Recent;
    private TzMenuItem mi_Delete;
    #endregion

    /// <summary>
    /// May be null. In that case the recent list starts from the machine name, and the
    /// null-conditional calls drop log messages.
    /// </summary>
    TzBaseClientManager manager;

    public TzFormObbenixServers(PelvaTor.TzBaseClientManager manager = null)
      : base(false, true)
    {
      this.manager = manager;
      this.InitForm();
    }

    /// <summary>
    /// Both lists have MultiSelect off, so this is the one selected item of the active tab's list,
    /// or an empty string when nothing is selected.
    /// </summary>
    public String Server
    {
      get
      {
        ListView c = (isRecent) ? lv_Recent : lv_Servers;
        if (c.SelectedItems.Count == 0)
        {
          return String.Empty;
        }

        return c.SelectedItems[0].Text;
      }
    }

    public bool isRecent
    {
      get { return tabControl.SelectedTab == pageRecent; }
    }

    /// <summary>
    /// Returns the recent list in display order. If the dialog ends on the network tab, the chosen
    /// server goes first unless it is already listed; for example, recent ["a","b"] with network
    /// choice "c" gives ["c","a","b"].
    /// </summary>
    public String[] RecentServers
    {
      get
      {
        Int32 c = lv_Recent.Items.Count;
        List<String> l = new List<String>();
        for (Int32 i = 0; i < c; i++)
        {
          l.Add(lv_Recent.Items[i].Text);
        }
        if ((!isRecent) && (!l.Contains(Server)))
        {
          l.Insert(0, Server);
        }
        return l.ToArray();
      }
    }
    protected override Boolean WithTaskManager { get { return true; } }
    protected override void InitForm()
    {
      base.InitForm();
      InitializeComponent();
      if (DesignMode)
      {
        return;
      }

      lv_Recent.Items.Clear();
      lv_Recent.LargeImageList = this.imageList;
      lv_Recent.Enabled = true;


      // A single blank entry, which is always the case with no manager, is replaced by the machine
      // name.
      String[] ss = (this.manager != null) ? this.manager.Settings.GetServers() : new String[] { String.Empty };
      if ((ss.Length == 1) && (String.IsNullOrEmpty(ss[0].Trim())))
      {
        ss[0] = Environment.MachineName;
      }
      List<String> ls = new List<String>(ss.Length);
      foreach (String s in ss)
      {
        // Trimming and lowercasing happen before the duplicate check, so " Host1" and "host1"
        // become one item, and blank entries are skipped.
        String item = s.Trim().ToLower();
        if (item.Length == 0)
        {
          continue;
        }
        if (ls.Contains(item))
        {
          continue;
        }
        ls.Add(item);
        ListViewItem lvi = new ListViewItem(item);
        lvi.ImageIndex = 0;
        lv_Recent.Items.Add(lvi);
      }


      // The network list stays empty and disabled until the first FillServers call enables it and
      // attaches the icons.
      lv_Servers.Items.Clear();
      lv_Servers.LargeImageList = null;
      lv_Servers.Enabled = false;


    }
    #region CLIENT_MANAGER
    protected override void DoneForm()
    {
      isExit = true;
      if (cancellationTokenSource != null)
      {
        cancellationTokenSource.Cancel();
        cancellationTokenSource.Dispose();
        cancellationTokenSource = null;
      }
      base.DoneForm();
    }


    protected override void Localization()
    {
      base.Localization();
      this.TextID = 253000;
      pageRecent.TextID = 253001;
      pageNetwork.TextID = 253002;
      lbl_RetrievingData.TextID = 253003;
      mi_Delete.TextID = 520062;
      btn_OK.TextID = 252005;
      btn_Cancel.TextID = 252006;
    }
    #endregion

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      cancellationTokenSource = new CancellationTokenSource();
      CancellationToken token = cancellationTokenSource.Token;

      // Nothing awaits the returned task, so LanThreadProcessAsync catches and logs its own
      // exceptions.
      Task.Factory.StartNew(async () =>
      {
        await LanThreadProcessAsync(token);
      },
        token,
        TaskCreationOptions.LongRunning,
        TaskScheduler.Default);

    }

    private List<String> GetLanItems()
    {
      LanItems servers = new LanItems((ServerType)(-1));
      List<String> ls = new List<String>();

      // "localhost" always comes first, followed by whatever LanItems enumerates.
      ls.Add("localhost");
      foreach (var server in servers)
        ls.Add(server);

      return ls;
    }

    private async Task LanThreadProcessAsync(CancellationToken token)
    {
      // On the first pass the LAN enumeration and the per-server refreshes are skipped, so the
      // first list shows only running local instances, or localhost if it answers.
      bool init = true;
      try
      {
        var isLog = void (String message) =>
        {
          if (TzTypesSettings.isDebugMode)
          {
            manager?.OnLogMessage("LanSearcher", message);
          }
        };

        // The instance list is read once; each pass checks again whether each instance's process
        // is running.
        var instances = TzServerSettings.GetInstances(false, true);
        // Counts failed passes across the whole loop and is never reset; the loop gives up on the
        // hundredth failure.
        var countException = 0;
        while (!isExit)
        {
          try
          {
            if (token.IsCancellationRequested)
              return;

            List<string> servers = init
                  ? new List<string>()
                  : await Task.Factory.StartNew(() => GetLanItems(), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            if (token.IsCancellationRequested)
              return;

            var obbenixServers = new List<String>();

            foreach (var i in instances)
            {
              var instanceProcessId = i.FindProcess();
              if (instanceProcessId != null)
                obbenixServers.Add(i.serverAddressName);  // running local instance found
            }
            // On the first pass `servers` is empty, so when no local instance is running,
            // localhost is probed instead. On later passes GetLanItems already includes localhost.
            if (obbenixServers.Count == 0 && servers.Count == 0)
              servers.Add("localhost");

            foreach (var item in servers)
            {
              isLog($"Connect to '{item}' ...");
              // A host counts as a server when the IPv4 TCP connect succeeds; the socket is
              // disposed right after the check.
              using (var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
              {
                var result = false;
                try
                {
                  await s.ConnectAsync(item, TzTypesSettings.ServerPort, token);
                  if (token.IsCancellationRequested)
                    return;

                  result = s.Connected;
                  if (TzTypesSettings.isDebugMode)
                  {
                    var endPoint = (IPEndPoint)s.RemoteEndPoint;
                    isLog($"Server: '{item}', IP: '{endPoint.ToString()}'");
                  }
                }
                catch (Exception ex)
                {
                  // Cancelling the token makes ConnectAsync throw, so closing the form ends the
                  // loop quietly instead of logging an error.
                  if (token.IsCancellationRequested)
                    return;

                  if (TzTypesSettings.isDebugMode)
                  {
                    isLog($"Exception: {ex.Message}");
                  }
                }
                finally
                {
                  // After the first pass, each server found refreshes the list at once, so results
                  // appear while slower hosts are still being probed.
                  if (result)
                  {
                    // Obbenix Server is found
                    obbenixServers.Add(item);
                    if (!init)
                    {
                      // A copy is passed because obbenixServers keeps growing on this thread
                      // while the UI thread sorts and reads the list it was given.
                      var currServers = obbenixServers.ToList();
                      await ExecuteAction(() => FillServers(currServers), 0, "FillServers");
                    }
                  }

                  if (TzTypesSettings.isDebugMode)
                  {
                    isLog($"Connect to {item} {(result ? "OK" : "FAILED")}");
                  }
                }
              }
            }

            // One full refresh per pass, then a 10-second wait. Cancelling the token makes
            // Task.Delay throw, and the catch below then returns.
            var allServers = obbenixServers.ToList();  // full list
            await ExecuteAction(() => FillServers(allServers), 0, "FillServers");
            await Task.Delay(TimeSpan.FromSeconds(10), token);
            init = false;

          }
          catch (Exception ex)
          {
            if (token.IsCancellationRequested)
              return;
            manager?.OnLogMessage("LanSearcher", $"EXCEPTION: {ex.Message}");
            // Pre-increment, so the hundredth caught exception ends the loop.
            if (++countException >= 100)
              return;
          }
        }
      }
      catch (Exception ex)
      {
        if (token.IsCancellationRequested)
          return;

        manager?.OnLogMessage("LanSearcher", $"EXCEPTION: {ex.Message}");
      }
    }

    /// <summary>
    /// Sorts the given list in place, which is why callers pass copies. It then moves the first
    /// "localhost" to the top: ["zeta","localhost","alpha"] sorts to ["alpha","localhost","zeta"]
    /// and ends as ["localhost","alpha","zeta"].
    /// </summary>
    private void FillServers(List<String> servers)
    {
      // The label is hidden on the first fill and stays hidden for later refreshes.
      lbl_RetrievingData.Visible = false;
      lv_Servers.Items.Clear();
      lv_Servers.Enabled = true;
      lv_Servers.LargeImageList = this.imageList;


      servers.Sort();

      int index = servers.IndexOf("localhost");
      if (index >= 0)
      {
        servers.RemoveAt(index);
        servers.Insert(0, "localhost");
      }


      foreach (var s in servers)
      {
        var lvi = new ListViewItem(s);
        lvi.ImageIndex = 0;
        lv_Servers.Items.Add(lvi);
      }

    }

    /// <summary>
    /// Removes the selected item and selects the one before it. Removing index 2 of 4 selects index
    /// 1, and removing index 0 of 3 selects the new index 0. Once the list is empty, nothing is
    /// selected.
    /// </summary>
    private void DeleteRecentItem()
    {
      if (lv_Recent.SelectedIndices.Count > 0)
      {
        Int32 index = lv_Recent.SelectedIndices[0];
        lv_Recent.Items.RemoveAt(index--);
        if ((index == -1) && (lv_Recent.Items.Count > 0))
          index = 0;
        if (index >= 0)
          lv_Recent.Items[index].Selected = true;
      }

    }

    /// <summary>
    /// Cancelling here keeps the Delete item from opening when no recent entry is selected.
    /// </summary>
    private void cm_Recent_Opening(object sender, CancelEventArgs e)
    {
      if (lv_Recent.SelectedItems.Count == 0)
      {
        e.Cancel = true;
        return;
      }
    }

    private void mi_Delete_Click(object sender, EventArgs e)
    {
      DeleteRecentItem();
    }

    private void lv_Recent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {

      if (e.KeyCode == Keys.Delete)
      {
        DeleteRecentItem();
      }
    }

    /// <summary>
    /// Setting DialogResult closes the modal dialog, and the caller then reads the selection
    /// through Server.
    /// </summary>
    private void lv_Recent_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (lv_Recent.SelectedItems.Count > 0)
        DialogResult = DialogResult.OK;
    }

    private void lv_Servers_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (lv_Servers.SelectedItems.Count > 0)
        DialogResult = DialogResult.OK;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// lv_Recent starts disabled here, and InitForm enables it after loading the saved names.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzFormObbenixServers));
      this.tabControl = new TzTabControl();
      this.pageRecent = new TzTabPage();
      this.lv_Recent = new ListView();
      this.cm_Recent = new TzContextMenuStrip();
      this.mi_Delete = new TzMenuItem();
      this.pageNetwork = new TzTabPage();
      this.lbl_RetrievingData = new TzLabel();
      this.lv_Servers = new System.Windows.Forms.ListView();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btn_OK = new TzButton();
      this.btn_Cancel = new TzButton();
      this.tabControl.SuspendLayout();
      this.pageRecent.SuspendLayout();
      this.cm_Recent.SuspendLayout();
      this.pageNetwork.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right)));
      this.tabControl.Controls.Add(this.pageRecent);
      this.tabControl.Controls.Add(this.pageNetwork);
      this.tabControl.ItemSize = new System.Drawing.Size(20, 20);
      this.tabControl.Location = new System.Drawing.Point(12, 12);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size(332, 284);
      this.tabControl.TabIndex = 0;
      // 
      // pageRecent
      // 
      this.pageRecent.AccessArea = TzAccessArea.NONE;
      this.pageRecent.BackColor = System.Drawing.Color.Transparent;
      this.pageRecent.Controls.Add(this.lv_Recent);
      this.pageRecent.Location = new System.Drawing.Point(4, 24);
      this.pageRecent.Name = "pageRecent";
      this.pageRecent.Padding = new System.Windows.Forms.Padding(3);
      this.pageRecent.Size = new System.Drawing.Size(324, 256);
      this.pageRecent.TabIndex = 0;
      this.pageRecent.Text = "Recent Used";
      this.pageRecent.TooltipText = "";
      this.pageRecent.UseVisualStyleBackColor = true;
      // 
      // lv_Recent
      // 
      this.lv_Recent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lv_Recent.ContextMenuStrip = this.cm_Recent;
      this.lv_Recent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lv_Recent.Enabled = false;
      this.lv_Recent.HeaderStyle = ColumnHeaderStyle.None;
      this.lv_Recent.HideSelection = false;
      this.lv_Recent.Location = new System.Drawing.Point(3, 3);
      this.lv_Recent.MultiSelect = false;
      this.lv_Recent.Name = "lv_Recent";
      this.lv_Recent.ShowGroups = false;
      this.lv_Recent.Size = new System.Drawing.Size(318, 250);
      this.lv_Recent.TabIndex = 2;
      this.lv_Recent.UseCompatibleStateImageBehavior = false;
      this.lv_Recent.MouseDoubleClick += new MouseEventHandler(this.lv_Recent_MouseDoubleClick);
      this.lv_Recent.PreviewKeyDown += new PreviewKeyDownEventHandler(this.lv_Recent_PreviewKeyDown);
      // 
      // cm_Recent
      // 
      this.cm_Recent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mi_Delete });
      this.cm_Recent.Name = "cm_Recent";
      this.cm_Recent.Size = new System.Drawing.Size(108, 26);
      this.cm_Recent.Opening += new CancelEventHandler(this.cm_Recent_Opening);
      // 
      // mi_Delete
      // 
      this.mi_Delete.Name = "mi_Delete";
      this.mi_Delete.Size = new System.Drawing.Size(107, 22);
      this.mi_Delete.Text = "Delete";
      this.mi_Delete.TextID = -1;
      this.mi_Delete.Click += new EventHandler(this.mi_Delete_Click);
      // 
      // pageNetwork
      // 
      this.pageNetwork.AccessArea = TzAccessArea.NONE;
      this.pageNetwork.BackColor = System.Drawing.Color.Transparent;
      this.pageNetwork.Controls.Add(this.lbl_RetrievingData);
      this.pageNetwork.Controls.Add(this.lv_Servers);
      this.pageNetwork.Location = new System.Drawing.Point(4, 24);
      this.pageNetwork.Name = "pageNetwork";
      this.pageNetwork.Padding = new System.Windows.Forms.Padding(3);
      this.pageNetwork.Size = new System.Drawing.Size(324, 256);
      this.pageNetwork.TabIndex = 1;
      this.pageNetwork.Text = "Network Servers";
      this.pageNetwork.TooltipText = "";
      this.pageNetwork.UseVisualStyleBackColor = true;
      // 
      // lbl_RetrievingData
      // 
      this.lbl_RetrievingData.Anchor = AnchorStyles.None;
      this.lbl_RetrievingData.AutoEllipsis = true;
      this.lbl_RetrievingData.AutoSize = true;
      this.lbl_RetrievingData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lbl_RetrievingData.Location = new System.Drawing.Point(108, 120);
      this.lbl_RetrievingData.Name = "lbl_RetrievingData";
      this.lbl_RetrievingData.Size = new System.Drawing.Size(106, 13);
      this.lbl_RetrievingData.TabIndex = 2;
      this.lbl_RetrievingData.Text = "Retrieving data...";
      this.lbl_RetrievingData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lbl_RetrievingData.TextID = 0;
      this.lbl_RetrievingData.TooltipText = "";
      // 
      // lv_Servers
      // 
      this.lv_Servers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lv_Servers.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lv_Servers.Enabled = false;
      this.lv_Servers.HeaderStyle = ColumnHeaderStyle.None;
      this.lv_Servers.HideSelection = false;
      this.lv_Servers.Location = new System.Drawing.Point(3, 3);
      this.lv_Servers.ShowGroups = false;
      this.lv_Servers.MultiSelect = false;
      this.lv_Servers.Name = "lv_Servers";
      this.lv_Servers.Size = new System.Drawing.Size(318, 250);
      this.lv_Servers.TabIndex = 1;
      this.lv_Servers.UseCompatibleStateImageBehavior = false;
      this.lv_Servers.MouseDoubleClick += new MouseEventHandler(this.lv_Servers_MouseDoubleClick);
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "obbenix.ico");
      // 
      // btn_OK
      // 
      this.btn_OK.Anchor = AnchorStyles.Bottom;
      this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
      this.btn_OK.DialogResult = DialogResult.OK;
      this.btn_OK.Location = new System.Drawing.Point(57, 306);
      this.btn_OK.Name = "btn_OK";
      this.btn_OK.Size = new System.Drawing.Size(112, 24);
      this.btn_OK.TabIndex = 7;
      this.btn_OK.Text = "OK";
      this.btn_OK.TextID = 0;
      this.btn_OK.TooltipText = "";
      this.btn_OK.UseVisualStyleBackColor = false;
      // 
      // btn_Cancel
      // 
      this.btn_Cancel.Anchor = AnchorStyles.Bottom;
      this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
      this.btn_Cancel.DialogResult = DialogResult.Cancel;
      this.btn_Cancel.Location = new System.Drawing.Point(186, 306);
      this.btn_Cancel.Name = "btn_Cancel";
      this.btn_Cancel.Size = new System.Drawing.Size(112, 24);
      this.btn_Cancel.TabIndex = 8;
      this.btn_Cancel.Text = "Cancel";
      this.btn_Cancel.TextID = 0;
      this.btn_Cancel.TooltipText = "";
      this.btn_Cancel.UseVisualStyleBackColor = false;
      // 
      // TzFormObbenixServers
      // 
      this.AcceptButton = this.btn_OK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btn_Cancel;
      this.ClientSize = new System.Drawing.Size(356, 338);
      this.Controls.Add(this.btn_OK);
      this.Controls.Add(this.btn_Cancel);
      this.Controls.Add(this.tabControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MinimumSize = new System.Drawing.Size(364, 364);
      this.Name = "TzFormObbenixServers";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Obbenix Servers";
      this.tabControl.ResumeLayout(false);
      this.pageRecent.ResumeLayout(false);
      this.cm_Recent.ResumeLayout(false);
      this.pageNetwork.ResumeLayout(false);
      this.pageNetwork.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
