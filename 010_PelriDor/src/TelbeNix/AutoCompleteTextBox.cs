/*
 * A text box shows a drop-down list of the Values whose text contains what was typed, rebuilt
 * after each key release. The list box is put on the containing form the first time it is shown,
 * placed just below the text box. Up and Down move the selection, Enter, Tab or a double click
 * choose the item, and Escape or moving focus elsewhere hides the list. The last matched strings
 * are kept so that unchanged results don't rebuild the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelbeNix;

public class AutoCompleteTextBox<T> : TextBox where T : class
{
    /// <summary>
    /// Lives in the form's control collection, not this control's. It is null after disposal.
    /// </summary>
    private ListBox _listBox;
    /// <summary>
    /// Once set, the list box keeps its first position even if the text box moves later.
    /// </summary>
    private bool _isAdded = false;

    private string[] _matches;

    /// <summary>
    /// When subscribed, its return value replaces the chosen item's ToString text in the box. With
    /// several handlers, the last one's result is used.
    /// </summary>
    public event Func<T, string> ValueTextChanged;
    public event Action<T> SelectedItemChanged;
        
    /// <summary>
    /// Raised before each filtering on key release, so a subscriber can refresh Values first.
    /// </summary>
    public event EventHandler BeforeUpdateAutoComplete;

    /// <summary>
    /// Zero sizes the list to its widest item, and any other value fixes the width.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int AutoCompleteWidth { get; set; }

    /// <summary>
    /// When null, no list is shown. Matching uses each item's ToString.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public T[] Values { get; set; }
        
    public AutoCompleteTextBox()
    {
        _listBox = new ListBox();
        _listBox.Leave += _listBox_Leave;
        _listBox.MouseDoubleClick += _listBox_MouseDoubleClick;
        _listBox.LostFocus += _listBox_LostFocus;
        ResetListBox();
    }
        
    #region Override Methods
    /// <summary>
    /// The list box must be removed from the form by hand, because disposing this control doesn't
    /// reach it there.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && _listBox != null)
        {
            _listBox.Leave -= _listBox_Leave;
            _listBox.MouseDoubleClick -= _listBox_MouseDoubleClick;
            _listBox.LostFocus -= _listBox_LostFocus;
            if (Parent != null)
            {
                var form = Parent.FindForm();
                form?.Controls.Remove(_listBox);
            }
            _listBox.Dispose();
            _listBox = null;
        }
        base.Dispose(disposing);
    }
        
    /// <summary>
    /// Enter, Tab and Escape are taken only while the list is shown. Up and Down are always taken,
    /// so the text box itself never handles them.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message m, Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Enter:
            case Keys.Tab:
                if (_listBox.Visible)
                {
                    OnSelectedItemChanged();
                    return true;
                }
                else
                {
                    break;
                }
            case Keys.Down:
                if (_listBox.Visible && _listBox.SelectedIndex < _listBox.Items.Count - 1)
                {
                    _listBox.SelectedIndex++;
                }
                return true;
            case Keys.Up:
                if (_listBox.Visible && _listBox.SelectedIndex > 0)
                {
                    _listBox.SelectedIndex--;
                }
                return true;
            case Keys.Escape:
                if (_listBox.Visible)
                {
                    ResetListBox();
                    return true;
                }
                else
                {
                    break;
                }
        }
        return base.ProcessCmdKey(ref m, keyData);
    }

    protected override void OnLeave(EventArgs e)
    {
        base.OnLeave(e);
        // Keeps the list open when focus moves into the list box itself, for example on a click.
        if (_listBox.Focused == false)
            ResetListBox();
    }
        
    protected override void OnKeyUp(KeyEventArgs e)
    {
        base.OnKeyUp(e);
            
        // These keys were already handled in ProcessCmdKey. Filtering again after choosing would
        // reopen the list.
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Tab)
            return;
            
        BeforeUpdateAutoComplete?.Invoke(this, EventArgs.Empty);
            
        UpdateListBox();
    }
        
    protected override bool IsInputKey(Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Tab:
            {
                // Tab counts as an input key only while the list is shown, and otherwise moves
                // focus as usual.
                if (_listBox.Visible == false) return false;

                return true;
            }
        }
        return base.IsInputKey(keyData);
    }
    #endregion

    #region Private Methods
    private void ShowListBox()
    {
        var form = Parent?.FindForm();
        if (form == null) return;
            
        if (_isAdded == false)
        {
            // Adds each parent's offset to turn the text box's lower-left corner into form
            // coordinates. For example, a box at (10, 5) with height 20 inside a panel at (100,
            // 50) gives (110, 75).
            Control rootCtrl = Parent;
            int left = Left;
            int top = Top + Height;
            while (rootCtrl != null && rootCtrl != form)
            {
                left += rootCtrl.Left;
                top += rootCtrl.Top;
                rootCtrl = rootCtrl.Parent;
            }
            _listBox.Left = left;
            _listBox.Top = top;
            form.Controls.Add(_listBox);

            _isAdded = true;
        }
        
        _listBox.Visible = true;
        // Draws the list over other controls on the form.
        _listBox.BringToFront();
    }

    private void OnSelectedItemChanged()
    {
        var selectedItem = _listBox.SelectedItem as T;
        string str = selectedItem.ToString();
        if (ValueTextChanged != null)
        {
            str = ValueTextChanged(selectedItem);
        }
        Text = str;
        ResetListBox();
        // Ends with focus in the text box and its whole text selected.
        Select(Text.Length, 0);
        Focus();
        SelectAll();
        
        // Raised after the text is set and the list is hidden.
        SelectedItemChanged?.Invoke(selectedItem);
    }
    #endregion
        
    #region Publics Methods
    public void ResetListBox()
    {
        _listBox.Visible = false;
    }
    public void UpdateListBox()
    {
        string word = Text;
        if (Values != null && word.Length > 0)
        {
            // Matching is a case-insensitive substring match, so "an" matches both "Bank" and
            // "Anna".
            var filtered = Values.Where(x => x.ToString().Contains(word, StringComparison.OrdinalIgnoreCase)).ToArray<object>();
            var strArray = filtered.Select(x => x.ToString()).ToArray();
            if (strArray.Length > 0)
            {
                // Releasing a key such as an arrow filters again. Returning here keeps the
                // selection the user moved to, instead of resetting it to the first item.
                if (_matches != null && _matches.SequenceEqual(strArray) && _listBox.Visible)
                    return;

                _matches = strArray;
                ShowListBox();

                _listBox.BeginUpdate();
                
                _listBox.Items.Clear();
                
                foreach (var item in filtered)
                {
                    _listBox.Items.Add(item);
                }

                _listBox.SelectedIndex = 0;
                // The size is rebuilt from zero in the loop below.
                _listBox.Height = 0;
                _listBox.Width = 0;
                
                // Keeps typing in the text box after the list appears.
                Focus();
                
                using (Graphics g = _listBox.CreateGraphics())
                {
                    for (int i = 0; i < _listBox.Items.Count; i++)
                    {
                        // Only the first 20 rows add height, while width is measured over every
                        // item. The appended "_" adds a little padding.
                        if (i < 20)
                            _listBox.Height += _listBox.GetItemHeight(i);
                        int itemWidth = (int) g.MeasureString(_listBox.Items[i]?.ToString() + "_", _listBox.Font).Width;
                        // When AutoCompleteWidth is 0, the width becomes the widest item, but no
                        // less than the text box's own width. Any
                        // other value fixes the width.
                        _listBox.Width = AutoCompleteWidth == 0 ? Math.Max(Width, Math.Max(_listBox.Width, itemWidth)) : AutoCompleteWidth;
                    }
                }

                // Prefers the first item that starts with the typed text. Typing "an" over "Bank"
                // and "Anna" selects "Anna".
                var wordTest = filtered.FirstOrDefault(x => x.ToString().StartsWith(word, StringComparison.OrdinalIgnoreCase));
                if (wordTest != null)
                {
                    _listBox.SelectedItem = wordTest;
                }

                _listBox.EndUpdate();
            }
            else
            {
                ResetListBox();
            }
        }
        else
        {
            ResetListBox();
        }
    }
    #endregion
        
    #region Events
    private void _listBox_Leave(object sender, EventArgs e)
    {
        // Hides the list only if focus didn't go back to the text box.
        if (this.Focused == false)
            ResetListBox();
    }
        
    private void _listBox_LostFocus(object sender, EventArgs e)
    {
        if (this.Focused == false)
            ResetListBox();
    }
        
    private void _listBox_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // A double click chooses an item only when one is selected.
        if (_listBox.SelectedItem != null)
        {
            OnSelectedItemChanged();
        }
    }
    #endregion
}
