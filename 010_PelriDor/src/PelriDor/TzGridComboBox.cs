/*
 * Provides a combo box as a grid cell editor, with two modes. In plain mode Value is the selected
 * item, falling back to the typed text or DefaultValue. In binding mode the items are TzDataRow
 * objects and Value is the row ID, looked up through a dictionary that is built when IsBindingGrid
 * is set to true, so items must be loaded before that. Selection changes and Enter raise
 * ValueChanged, and ProcessCmdKey takes over the arrow, Enter and Delete keys. ParseFilter reads
 * the prefixes !, =, > and < and a from-to separator; with EnumValue set, matched item texts are
 * turned into item indices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzGridComboBox : TzComboBox, IControlsInfo
    {
        /// <summary>
        /// When true, ParseFilter replaces matching item texts with their index in Items.
        /// </summary>
        private bool enumValue = false;
        private object defaultValue = null;
        private TzComboFilter comboFilter = null;
        private bool isBindingGrid = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool EnumValue
        {
            set { enumValue = value; }
            get { return enumValue; }
        }
        #region Здесь контролируем запоминание последнего выбраного Index (ADO)

        /// <summary>
        /// Last index seen by OnSelectedIndexChanged; OnTextChanged compares against it to avoid
        /// raising a second change.
        /// </summary>
        private int lastSelectedIndex = -1;
        /// <summary>
        /// Maps row ID to row in binding mode. It is filled only when IsBindingGrid is set to true,
        /// so items added later cannot be found by ID.
        /// </summary>
        private Dictionary<int, TzDataRow> ht_Values = new Dictionary<int, TzDataRow>();

        #endregion

        public TzGridComboBox()
        {
            // The list-only style is the default, and in that style Value falls back to
            // DefaultValue when nothing is selected.
            DropDownStyle = ComboBoxStyle.DropDownList;
            isHighlightFix = false;
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        #region Здесь контролируем запоминание последнего выбраного Index (ADO)
        /// <summary>
        /// Records the new index before raising ValueChanged, so OnTextChanged sees the up-to-date
        /// index.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            lastSelectedIndex = SelectedIndex;
            OnValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Clearing the text clears the selection. If assigning -1 already ran
            // OnSelectedIndexChanged, lastSelectedIndex is -1 and the explicit call is skipped, so
            // ValueChanged is raised only once.
            if (Text == string.Empty)
            {
                SelectedIndex = -1;
                if (lastSelectedIndex != SelectedIndex) OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        #endregion
        #region Block alt, ctrl, shift combinations
        /// <summary>
        /// keyData includes modifier keys, so a combination such as Shift+Up matches no case and
        /// goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                //скроллим список вверх по клавише Вверх
                case Keys.Up:
                    // Moves one step without wrapping; at index 0 Up does nothing but the key is
                    // still consumed, and from -1 Down selects index 0 if the list has items.
                    if (this.SelectedIndex > 0)
                        this.SelectedIndex--;
                    return true;
                //скроллим список вниз по клавише Вниз
                case Keys.Down:
                    if (this.SelectedIndex < this.Items.Count - 1)
                        this.SelectedIndex++;
                    return true;
                //если поле можно редактировать и нажата клавиша Enter, то
                //добавляем в список новый, вводимый вручную, элемент
                case Keys.Enter:
                    // Only the editable DropDown style adds typed text, and only when the text is
                    // not already in the list. ValueChanged is raised in every style.
                    if (this.DropDownStyle == ComboBoxStyle.DropDown && !Items.Contains(Text))
                    {
                        Items.Add(Text);
                    }
                    OnValueChanged();
                    return true;
                //реализуем функциональность клавиши Delete
                case Keys.Delete:
                    {
                        // In the list-only style Delete falls through to base handling. In the
                        // editable styles it removes the selected text or the character after the
                        // caret, and it consumes the key even at the end of the text, where
                        // nothing is removed.
                        if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                        {
                            if (SelectedText.Length > 0)
                                this.Text = this.Text.Remove(this.SelectionStart, this.SelectionLength);
                            else
                            {
                                if (this.SelectionStart <= this.Text.Length - 1)
                                    this.Text = this.Text.Remove(this.SelectionStart, 1);
                            }
                            return true;
                        }
                    }
                    break;
                default:
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (comboFilter != null)
                {
                    comboFilter.Dispose();
                    comboFilter = null;
                }
            base.Dispose(disposing);
        }


        #region IControlsInfo Members
        public string ToolTipText
        {
            get { return string.Empty; }
        }
        
        public bool EmulateMouseClick { get { return false; } }

        /// <summary>
        /// Empty text returns false. Otherwise a leading ! sets isInvert and a following = sets
        /// isEqual, and text that becomes empty after either prefix sets isEmpty and succeeds. Any
        /// other text also succeeds, setting value, minValue or minValue with maxValue. For
        /// example, with EnumValue true and items Alpha and Beta, "&gt;=Beta" sets isEqual and
        /// minValue = 1.
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            if (text.Length > 0)
            {
                #region Согласно указаннным знакам устанавливаем foundEqual и foundInvert
                if (text[0] == '!')
                {
                    isInvert = true;
                    text = text.Remove(0, 1);
                }
                else
                    isInvert = false;

                if (text.Length == 0)
                {
                    isEmpty = true;
                    return true;
                }

                if (text[0] == '=')
                {
                    isEqual = true;
                    text = text.Remove(0, 1);
                }
                else
                    isEqual = false;
                #endregion

                if (text.Length == 0)
                {
                    isEmpty = true; return true;
                }

                // empty line in combobox
                if (text.Replace(" ", string.Empty) == "\"\"") isEmpty = true; else isEmpty = false;

                if (text.Length == 0)
                {
                    isEmpty = true; return true;
                }


                #region Установка значения
                // One side of a range; the text after > is trimmed, and an extra = makes the bound
                // inclusive. Without an item match the bound stays a string.
                if (text[0] == '>')
                {
                    text = text.Substring(1).Trim();
                    if (text.Length > 0 && text[0] == '=')
                    {
                        isEqual = true;
                        text = text.Remove(0, 1);
                    }
                    minValue = text;
                    if (EnumValue == true && Items.IndexOf(text) != -1)
                    {
                        minValue = Items.IndexOf(text);
                        return true;
                    }
                    return true;
                }
                if (text[0] == '<')
                {
                    text = text.Substring(1).Trim();
                    if (text.Length > 0 && text[0] == '=')
                    {
                        isEqual = true;
                        text = text.Remove(0, 1);
                    }
                    maxValue = text;
                    if (EnumValue == true && Items.IndexOf(text) != -1)
                    {
                        maxValue = Items.IndexOf(text);
                        return true;
                    }
                    return true;
                }

                // A separator with at least one character on each side makes a range, which is
                // always inclusive. With separator s, "A s C" gives minValue "A" and maxValue "C".
                int pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
                if (pos > 0 && pos < text.Length - 1)
                {
                    minValue = text.Substring(0, pos).Trim();
                    maxValue = text.Substring(pos + 1).Trim();
                    if (minValue != null && maxValue != null)
                    {
                        isEqual = true;
                        // Indices replace the strings only when both ends are found; otherwise
                        // both bounds stay strings.
                        if (EnumValue == true && Items.IndexOf(minValue) != -1 && Items.IndexOf(maxValue) != -1)
                        {
                            minValue = Items.IndexOf(minValue);
                            maxValue = Items.IndexOf(maxValue);
                            return true;
                        }
                        return true;
                    }
                }
                else
                {
                    // The text is used as an exact value, stored as its item index when EnumValue
                    // is set and the text matches, and as the raw string otherwise.
                    if (EnumValue == true && Items.IndexOf(text) != -1)
                    {
                        value = Items.IndexOf(text);
                        return true;
                    }
                    value = text;
                    return true;
                }
                #endregion
            }
            return false;
        }

        public TzFilterControl FilterControl
        {
            get
            {
                // Created on first request with the current Items and EnumValue; later requests
                // only hand the current Items to SyncItems.
                if (comboFilter == null)
                    comboFilter = new TzComboFilter(Items, EnumValue);
                else
                    comboFilter.SyncItems(Items);
                return comboFilter;
            }
        }

        public event EventHandler ValueChanged;

        public bool GenerateValueChangedOnLeaving { get { return false; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get
            {
                // Plain mode with no selection returns DefaultValue for the list-only style and
                // the typed text for the editable styles.
                if (IsBindingGrid == false)
                {
                    if (SelectedItem == null)
                    {
                        if (DropDownStyle == ComboBoxStyle.DropDownList)
                            return DefaultValue;
                        return Text;
                    }
                    return SelectedItem;
                }
                else
                {
                    if (SelectedItem == null)
                        return -1;
                    // The cast requires every item in binding mode to be a TzDataRow; -1 means no
                    // selection.
                    return ((TzDataRow)SelectedItem).ID;
                }
            }
            set
            {
                if (IsBindingGrid == false)
                    SelectedItem = value;
                else
                {
                    // Binding mode requires a boxed int. An unknown ID and -1 both clear the
                    // selection.
                    int id = (int)value;
                    if (id == -1 || ht_Values.ContainsKey(id) == false)
                        SelectedItem = null;
                    else
                        SelectedItem = ht_Values[id];
                }
            }
        }
        public bool IsDefaultDrawing { get { return true; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return defaultValue; } set { defaultValue = value; } }
        /// <summary>
        /// Returns null for a value that is not in the list, or for an ID that is not in the
        /// dictionary. In binding mode a value that is not a boxed int throws on the cast.
        /// </summary>
        public object IsCorrectValue(object value)
        {
            if (IsBindingGrid == false)
            {
                if (Items.Contains(value) == true)
                    return value;
                else return null;
            }

            int id = (int)value;
            if (ht_Values.ContainsKey(id) == true)
                return value;
            else return null;
        }

        /// <summary>
        /// Null in plain mode and unknown IDs in binding mode give an empty string; a known row is
        /// shown through its ToString.
        /// </summary>
        public string TextValue(object value)
        {
            if (IsBindingGrid == false)
            {
                if (value == null)
                    return string.Empty;
                else return value.ToString();
            }

            int id = (int)value;
            if (id == -1 || ht_Values.ContainsKey(id) == false)
                return string.Empty;
            else
                return ht_Values[id].ToString();
        }
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid
        {
            get { return isBindingGrid; }
            // Turning binding mode on resets the default to -1, the value for no row, and rebuilds
            // the dictionary from the current Items. Duplicate IDs make Add throw, and items that
            // are not TzDataRow fail the cast. Turning the mode off leaves the dictionary and the
            // default as they are.
            set
            {
                isBindingGrid = value;
                if (isBindingGrid == true)
                {
                    defaultValue = -1;
                    ht_Values.Clear();
                    foreach (TzDataRow dr in Items)
                        ht_Values.Add(dr.ID, dr);
                }
            }
        }
        #endregion
    }
}
