/*
 * Restricts what can be typed into a grid edit box, either to a set of allowed characters (Filter)
 * or away from a set of forbidden ones (DisAllowFilter). Only one of the two can be active,
 * because each setter is ignored while the other is non-empty. Each text change is checked in
 * OnTextChanged, and a change that contains a rejected character is undone by restoring the last
 * accepted text and moving the caret back. The block flag stops that restoring assignment, which
 * re-enters OnTextChanged, from recomputing the caret.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

namespace PelriDor
{
    public class TzFilterTextBox : TzGridEdit
    {
        private string filter = string.Empty;
        private string disAllowFilter = string.Empty;
        private int lastCursorPosition = 0;
        /// <summary>
        /// Last text that passed the check; it is restored when a change is rejected.
        /// </summary>
        private string oldValue = string.Empty;
        private bool block = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Filter
        {
            get { return filter; }
            set
            {
                // Ignored while DisAllowFilter holds characters. A non-empty filter also strips
                // rejected characters from the current text, so filter "0123456789" turns "a1b2"
                // into "12". Assigning Text raises OnTextChanged, which records the stripped text
                // as accepted.
                if (DisAllowFilter == string.Empty)
                {
                    filter = value;
                    if (filter.Length > 0)
                    {
                        string localValue = string.Empty;
                        foreach (char c in this.Text.ToCharArray())
                        {
                            if (Filter.IndexOf(c) != -1)
                                localValue += c;
                        }
                        this.Text = localValue;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DisAllowFilter
        {
            get { return disAllowFilter; }
            set
            {
                if (Filter == string.Empty)
                {
                    disAllowFilter = value;
                }
            }
        }

        public TzFilterTextBox()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            bool allowed;

            if (!block)
            {
                // Walks the caret back past rejected characters so it lands just after the last
                // acceptable one. With filter "0123456789", text "12a" and caret 3, index 2 'a' is
                // rejected and index 1 '2' stops the loop, giving 2.
                lastCursorPosition = SelectionStart;
                if (filter.Length > 0)
                {
                    for (int i = lastCursorPosition; i > 0; i--)
                    {
                        if (filter.IndexOf(Text[i - 1]) != -1)
                        {
                            break;
                        }
                        lastCursorPosition--;
                    }
                }
                else if (disAllowFilter.Length > 0)
                {
                    for (int i = lastCursorPosition; i > 0; i--)
                    {
                        if (disAllowFilter.IndexOf(Text[i - 1]) == -1)
                        {
                            break;
                        }
                        lastCursorPosition--;
                    }
                }
                if (lastCursorPosition < 0)
                    lastCursorPosition = 0;
            }

            // TextChanged handlers run before the check below, so they can see a rejected text and
            // then a second change when the old value is restored.
            base.OnTextChanged(e);

            string testValue = Text;
            allowed = true;

            if (filter.Length > 0)
            {
                foreach (char c in testValue.ToCharArray())
                {
                    if (filter.IndexOf(c) == -1)
                    {
                        allowed = false;
                        break;
                    }
                }
            }
            else if (disAllowFilter.Length > 0)
            {
                foreach (char c in testValue.ToCharArray())
                {
                    if (disAllowFilter.IndexOf(c) != -1)
                    {
                        allowed = false;
                        break;
                    }
                }
            }
            if (!allowed)
            {
                // block stays true while Text is reassigned, so the nested OnTextChanged call
                // keeps the caret position computed above.
                block = true;
                this.Text = oldValue;
                SelectionStart = lastCursorPosition;
                block = false;
            }
            else
                oldValue = Text;
        }
    }
}
