/*
 * Shows one log in a read-only rich text box and loads older archives of it as the user scrolls to
 * the top. ShowLog resets to page 0 and loads the sorted archive list. Each unlocked ScrolledToTop
 * event asks AddPage for the next page, and AddPage inserts that archive's text at the start of
 * the box. A shared event lock keeps scrolling done by the code from loading pages. Log data comes
 * through ILogRetreiver, and ServerLogRetreiver gets it by server queries that pass the file name
 * in a one-column "Logs" table.
 */
namespace IxtaVik
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Windows.Forms;
  using TelbeNix;
  using IxtaVik;

  public partial class LogViewerControl : UserControl
  {
    ILogRetreiver _logRetreiver;
    List<LogInfo> _archives;
    LogInfo _currentLog;
    /// <summary>
    /// Index of the last page shown: 0 is _currentLog and n is _archives[n-1].
    /// </summary>
    int _currentPage;
    
    public LogViewerControl() : this(new LocalLogRetreiver(TzTypesSettings.LogDirectory))
    {
    }

    /// <summary>
    /// Held while the code moves the caret, so tb_Content_ScrolledToTop ignores the top-scroll
    /// events that this causes.
    /// </summary>
    TzEventLocker scrollLock = new TzEventLocker(true, null);
    public LogViewerControl(ILogRetreiver logRetreiver)
    {
      _logRetreiver = logRetreiver;
      InitializeComponent();
      
      // Starts the checkbox from the box's own setting, so the CheckedChanged handler writes back
      // the value the box already has.
      chb_WordWrap.Checked = tb_Content.WordWrap;

      chb_WordWrap.TextID = 308012;
      btn_Clear.TextID = 308013;
      btn_SaveAs.TextID = 308014;
    }

    public LogInfo[] GetLogInfos()
    {
      return _logRetreiver.GetExistingLogs().Where(l => l.Visible).ToArray();
    }

    public void ShowLog(LogInfo logInfo)
    {
      // Jumping to position 0 reaches the top, and without the lock that would load an archive
      // page before the reset below.
      scrollLock.Lock();
      tb_Content.SelectionStart = 0;
      tb_Content.ScrollToCaret();
      scrollLock.Unlock();

      _currentPage = 0;
      _currentLog = logInfo;
      if(_currentLog != null)
      {
        _archives = new List<LogInfo>(_logRetreiver.GetLogArchives(logInfo));
        // LogInfo's own ordering decides which archive becomes page 1.
        _archives.Sort();
      }
      AddPage(0);
    }

    void AddPage(int pageNum)
    {
      LogInfo logInfo;
      // Page 0 replaces the box contents, while a higher page is added on top of the text already
      // shown.
      if(pageNum <= 0)
      {
        _currentPage = 0;
        logInfo = _currentLog;
        tb_Content.Text = String.Empty;
      }
      else
      {
        // Page 0 is the current log and page n shows archive n-1, so the last reachable page is
        // _archives.Count.
        if(_archives == null || _archives.Count == 0 || pageNum > _archives.Count)
          return;

        _currentPage = pageNum;
        logInfo = _archives[_currentPage - 1];
      }
      // A null log yields empty text, so the box is simply cleared.
      var content = logInfo == null ? String.Empty : _logRetreiver.GetLogContent(logInfo);


      var oldCaretPosition = tb_Content.SelectionStart;
      var oldScrollPos = tb_Content.ScrollPosition;

      // Inserting at position 0 puts the older archive above the newer text.
      tb_Content.SelectionStart = 0;
      tb_Content.SelectionLength = 0;
      if(String.IsNullOrEmpty(content) && pageNum <= 0)
        tb_Content.Clear();
      else
        tb_Content.SelectedText = content;

      // After a 500-character archive is added, the caret moves to 500, which is the seam with the
      // earlier text, so the view stays where the reader was.
      tb_Content.SelectionStart = content.Length;
      tb_Content.ScrollToCaret();
    }

    private void btn_Clear_Click(object sender, EventArgs e)
    {
      if(_currentLog != null)
      {
        // Reloads from page 0 so the box shows the cleared log.
        _logRetreiver.ClearLog(_currentLog);
        ShowLog(_currentLog);
      }
    }

    private void btn_SaveAs_Click(object sender, EventArgs e)
    {
      using(var dlg = new SaveFileDialog())
      {
        if(_currentLog != null)
          dlg.FileName = Path.GetFileName(_currentLog.FileName);
        dlg.Filter = "log|*.log";
        if(dlg.ShowDialog() == DialogResult.OK)
        {
          // Writes everything on screen, including any archive pages added above the current log.
          using(var writer = new StreamWriter(dlg.FileName, false, Encoding.UTF8))
            writer.Write(tb_Content.Text);
        }
      }
    }

    private void chb_WordWrap_CheckedChanged(object sender, EventArgs e)
    {
      tb_Content.WordWrap = chb_WordWrap.Checked;
    }

    private void tb_Content_ScrolledToTop(object sender, EventArgs e)
    {
      // AddPage scrolls, which can raise this event again, and the lock stops that nested call.
      if(scrollLock.Locked)
        return;
      scrollLock.Lock();
      AddPage(++_currentPage);
      scrollLock.Unlock();
    }
  }

  public class ServerLogRetreiver : ILogRetreiver
  {
    PelvaTor.TzBaseClientManager _manager;

    public ServerLogRetreiver(PelvaTor.TzBaseClientManager manager)
    {
      _manager = manager;
    }

    #region ILogRetreiver Member

    public LogInfo[] GetExistingLogs()
    {
      List<LogInfo> logs = new List<LogInfo>();
      using(var query = new TzQuery(TzCommand.SMQ_GetLogs))
      {
        using(var result = _manager.ProcessQuery(query))
        {
          // Any other result leaves the list empty, so the caller gets an empty array.
          if(result.Result == TzCommandError.None)
          {
            foreach(System.Data.DataRow item in result.DS.Tables["Logs"].Rows)
              logs.Add(new LogInfo(item[0].ToString()));

          }
        }
      }

      return logs.ToArray();
    }

    public LogInfo[] GetLogArchives(LogInfo log)
    {
      List<LogInfo> archives = new List<LogInfo>();
      using(var query = new TzQuery(TzCommand.SMQ_GetLogArchives))
      {
        var param = query.DS.Tables.Add("Logs");
        param.Columns.Add("fileName");
        param.Rows.Add(log.FileName);

        using(var result = _manager.ProcessQuery(query))
        {
          if(result.Result == TzCommandError.None)
          {
            foreach(System.Data.DataRow item in result.DS.Tables["Logs"].Rows)
              archives.Add(new LogInfo(item[0].ToString()));
          }
        }
      }
      return archives.ToArray();
    }

    public string GetLogContent(LogInfo log)
    {
      using(var query = new TzQuery(TzCommand.SMQ_GetLogContent))
      {
        var param = query.DS.Tables.Add("Logs");
        param.Columns.Add("fileName");
        param.Rows.Add(log.FileName);

        using(var result = _manager.ProcessQuery(query))
        {
          if(result.Result == TzCommandError.None)
          {
            // The content is the first cell of the first row in the reply's "Logs" table.
            return result.DS.Tables["Logs"].Rows[0][0].ToString();
          }
        }
      }
      return String.Empty;
    }

    public void ClearLog(LogInfo log)
    {
      using(var query = new TzQuery(TzCommand.SMQ_ClearLog))
      {
        var param = query.DS.Tables.Add("Logs");
        param.Columns.Add("fileName");
        param.Rows.Add(log.FileName);

        // The reply is only disposed of, and nothing is returned to the caller.
        using(var result = _manager.ProcessQuery(query))
        {
        }
      }
    }

    #endregion
  }
}
