/*
 * A four-function calculator dialog that keeps a running result and a second operand in decimal
 * fields and shows the entry being typed in a label. Digit and separator clicks build the entry
 * text. Operator clicks evaluate any pending operator through calc() and store the new one. Equals
 * evaluates and resets the pending operator to "=". Keyboard keys are routed to the same buttons
 * through PerformClick, so mouse and keyboard follow one path, and GetText parses the display back
 * whenever a number is needed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using PelriDor;

namespace IxtaVik;

public class TzCalculatorForm : TzForm
{
    /// <summary>
    /// Left operand and running result; calc() applies the pending operator to it and dblSec.
    /// </summary>
    private decimal dblAcc;
    /// <summary>
    /// Operand being entered, reparsed from the display after each digit; after calc() it holds the
    /// result, so the next entry's first digit copies it into dblAcc.
    /// </summary>
    private decimal dblSec;
    /// <summary>
    /// True after an operator click, so the next digit starts a fresh entry instead of appending.
    /// </summary>
    private bool blnClear;
    /// <summary>
    /// Pending operator as shown on the operator buttons; "=" means none is pending, and calc()
    /// then leaves dblAcc unchanged.
    /// </summary>
    private string strOper;

    private Button btn_number_7;
    private Button btn_number_9;
    private Button btn_number_8;
    private Button btn_number_4;
    private Button btn_number_5;
    private Button btn_number_6;
    private Button btn_number_1;
    private Button btn_number_2;
    private Button btn_number_3;
    private Button btn_number_0;
    private Button btn_number_dot;
    private Button btn_equal;
    private Button btn_operation_div;
    private Button btn_operation_mult;
    private Button btn_operation_plus;
    private Button btn_operation_minus;
    private Label tb_Text;
    private Button btn_Clear;

    public override bool IsConfigActive => false;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public decimal Value
    {
        get => GetText();

        // Showing the value also loads it as the operand, rounded like the display: 12.345678
        // becomes 12.34568 in both.
        set
        {
            SetText(value);
            dblSec = GetText();
        }
    }

    /// <summary>
    /// Starts true so the first operator click after clearing only records the operator without
    /// evaluating.
    /// </summary>
    private bool afterOperation = true;

    /// <summary>
    /// Read once per form; the dot button, the separator checks and decimal parsing all use this
    /// culture's separator.
    /// </summary>
    private string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    public TzCalculatorForm()
    {
        InitializeComponent();
        // The caption must equal the separator, because btn_number_click compares the clicked
        // button's text against it.
        this.btn_number_dot.Text = this.separator;

        this.btn_clear_click(null, EventArgs.Empty);
        this.strOper = new string('=', 1);
    }

    private void btn_number_click(object obj, EventArgs ea)
    {
        // A digit after an operator starts a new number: resetting the display to 0 sends it into
        // the replace branch below.
        if (this.blnClear)
        {
            SetText(0);
        }

        Button btn_number = (Button)obj;

        // A second separator in one entry is ignored.
        if (btn_number.Text == separator && this.tb_Text.Text.Contains(separator))
        {
            return;
        }

        if ((GetText() == 0) && (!this.tb_Text.Text.EndsWith(separator)))
        {
            // While the entry is zero, a digit replaces the display and the current operand
            // becomes the left operand: for 5, +, 3, pressing 3 copies 5 into dblAcc before dblSec
            // becomes 3.
            if ((btn_number_dot != btn_number) &&
                (this.tb_Text.Text.IndexOf(separator) <= -1 || this.tb_Text.Text.IndexOf(separator) >= this.tb_Text.Text.Length - 1))
            {
                tb_Text.Text = btn_number.Text;
                this.dblAcc = this.dblSec;
            }
            else
            {
                // The separator was pressed, or the zero already has a fraction such as 0.0, so
                // the text is appended to keep it.
                tb_Text.Text += btn_number.Text;
                if (this.blnClear)
                {
                    this.dblAcc = this.dblSec;
                }
            }
        }
        else
        {
            tb_Text.Text += btn_number.Text;
        }

        // A lone separator gets a leading zero so GetText can parse it.
        if (this.tb_Text.Text == this.separator)
        {
            this.tb_Text.Text = "0" + this.separator;
        }
        this.dblSec = GetText();
        this.blnClear = false;
    }

    private void btn_operation_click(object obj, EventArgs ea)
    {
        // A pending operator is evaluated first, so 5 + 3 + shows 8 before the new operator is
        // stored.
        if(this.strOper != "=")
        {
            calc();
        }

        Button btn_operation = (Button)obj;
        this.strOper = btn_operation.Text;

        if (afterOperation)
        {
            this.afterOperation = false;
        }
        else
        {
            // Reached only when no operator was pending, because calc() above sets afterOperation,
            // and another operator was clicked since the last evaluation.
            calc();
        }

        this.blnClear = true;
    }

    private void btn_clear_click(object obj, EventArgs ea)
    {
        this.dblAcc = 0;
        this.dblSec = 0;
        this.strOper = "=";
        this.afterOperation = true;
        SetText(0);
    }

    private void btn_equal_click(object obj, EventArgs ea)
    {
        // Evaluates with the current dblSec, then clears the pending operator so another = changes
        // nothing.
        calc();
        this.strOper = "=";
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        switch(keyData)
        {
            case Keys.Escape:
                // Escape closes the form as cancelled when it is shown as a modal dialog.
                DialogResult = DialogResult.Cancel;
                return true;

            case Keys.Add:
            case Keys.Oemplus:
                this.btn_operation_plus.PerformClick();
                return true;
            case Keys.OemMinus:
            case Keys.Subtract:
                this.btn_operation_minus.PerformClick();
                return true;
            case Keys.Multiply:
            // Shift combinations are keyData values distinct from the plain keys, so Shift+8
            // multiplies and Shift+Oemplus means equals, while D8 and Oemplus stay a digit and
            // plus.
            case Keys.Shift | Keys.D8:
                this.btn_operation_mult.PerformClick();
                return true;
            case Keys.Divide:
            case Keys.OemQuestion:
                this.btn_operation_div.PerformClick();
                return true;

            case Keys.Return:
            case Keys.Shift | Keys.Oemplus:
                this.btn_equal.PerformClick();
                return true;
            case Keys.Oemcomma:
            case Keys.Decimal:
                this.btn_number_dot.PerformClick();
                return true;

            case Keys.NumPad0:
            case Keys.D0:
                this.btn_number_0.PerformClick();
                return true;
            case Keys.NumPad1:
            case Keys.D1:
                this.btn_number_1.PerformClick();
                return true;
            case Keys.NumPad2:
            case Keys.D2:
                this.btn_number_2.PerformClick();
                return true;
            case Keys.NumPad3:
            case Keys.D3:
                this.btn_number_3.PerformClick();
                return true;
            case Keys.NumPad4:
            case Keys.D4:
                this.btn_number_4.PerformClick();
                return true;
            case Keys.NumPad5:
            case Keys.D5:
                this.btn_number_5.PerformClick();
                return true;
            case Keys.NumPad6:
            case Keys.D6:
                this.btn_number_6.PerformClick();
                return true;
            case Keys.NumPad7:
            case Keys.D7:
                this.btn_number_7.PerformClick();
                return true;
            case Keys.NumPad8:
            case Keys.D8:
                this.btn_number_8.PerformClick();
                return true;
            case Keys.NumPad9:
            case Keys.D9:
                this.btn_number_9.PerformClick();
                return true;

            case Keys.Delete:
            case Keys.C:
                this.btn_Clear.PerformClick();
                return true;
        }

        // Any other key gets the default handling.
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void calc()
    {
        // Kept so that an overflowing result leaves the previous accumulator in place.
        decimal dblResult = this.dblAcc;
        try
        {
            switch (this.strOper)
            {
                case "+":
                    this.dblAcc += this.dblSec;
                    break;

                case "-":
                    this.dblAcc -= this.dblSec;
                    break;

                case "*":
                    this.dblAcc *= this.dblSec;
                    break;

                case "/":
                    this.dblAcc /= this.dblSec;
                    break;
            }
        }
        catch (DivideByZeroException)
        {
            // Division by zero yields 0 instead of an error.
            this.dblAcc = 0;
        }
        catch (OverflowException)
        {
            this.dblAcc = dblResult;
        }
        catch (Exception) { }

        // Carrying the result into dblSec lets the next entry's first digit copy it into dblAcc,
        // so 5 + 3 = followed by * 2 = gives 16.
        this.dblSec = this.dblAcc;

        afterOperation = true;

        SetText(this.dblAcc);
    }

    private void SetText(decimal value)
    {
        // Rounds to five decimal places and formats with the current culture, matching the
        // separator used for input.
        string  str = System.Math.Round(value, 5).ToString();
        this.tb_Text.Text = str;
    }

    private decimal GetText()
    {
        string str = this.tb_Text.Text;
        // A trailing separator such as "3." gets a 0 appended so it parses as 3.
        if (str.EndsWith(this.separator))
        {
            str += "0";
        }

        return Convert.ToDecimal(str);
    }
    
    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
        this.btn_number_7 = new System.Windows.Forms.Button();
        this.btn_number_9 = new System.Windows.Forms.Button();
        this.btn_number_8 = new System.Windows.Forms.Button();
        this.btn_number_4 = new System.Windows.Forms.Button();
        this.btn_number_5 = new System.Windows.Forms.Button();
        this.btn_number_6 = new System.Windows.Forms.Button();
        this.btn_number_1 = new System.Windows.Forms.Button();
        this.btn_number_2 = new System.Windows.Forms.Button();
        this.btn_number_3 = new System.Windows.Forms.Button();
        this.btn_number_0 = new System.Windows.Forms.Button();
        this.btn_number_dot = new System.Windows.Forms.Button();
        this.btn_equal = new System.Windows.Forms.Button();
        this.btn_operation_div = new System.Windows.Forms.Button();
        this.btn_operation_mult = new System.Windows.Forms.Button();
        this.btn_operation_plus = new System.Windows.Forms.Button();
        this.btn_operation_minus = new System.Windows.Forms.Button();
        this.btn_Clear = new System.Windows.Forms.Button();
        this.tb_Text = new System.Windows.Forms.Label();
        this.SuspendLayout();

        this.btn_number_7.Location = new System.Drawing.Point(8, 38);
        this.btn_number_7.Name = "btn_number_7";
        this.btn_number_7.Size = new System.Drawing.Size(28, 28);
        this.btn_number_7.TabIndex = 1;
        this.btn_number_7.Text = "7";
        this.btn_number_7.UseVisualStyleBackColor = true;
        this.btn_number_7.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_9.Location = new System.Drawing.Point(72, 38);
        this.btn_number_9.Name = "btn_number_9";
        this.btn_number_9.Size = new System.Drawing.Size(28, 28);
        this.btn_number_9.TabIndex = 3;
        this.btn_number_9.Text = "9";
        this.btn_number_9.UseVisualStyleBackColor = true;
        this.btn_number_9.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_8.Location = new System.Drawing.Point(40, 38);
        this.btn_number_8.Name = "btn_number_8";
        this.btn_number_8.Size = new System.Drawing.Size(28, 28);
        this.btn_number_8.TabIndex = 2;
        this.btn_number_8.Text = "8";
        this.btn_number_8.UseVisualStyleBackColor = true;
        this.btn_number_8.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_4.Location = new System.Drawing.Point(8, 70);
        this.btn_number_4.Name = "btn_number_4";
        this.btn_number_4.Size = new System.Drawing.Size(28, 28);
        this.btn_number_4.TabIndex = 6;
        this.btn_number_4.Text = "4";
        this.btn_number_4.UseVisualStyleBackColor = true;
        this.btn_number_4.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_5.Location = new System.Drawing.Point(40, 70);
        this.btn_number_5.Name = "btn_number_5";
        this.btn_number_5.Size = new System.Drawing.Size(28, 28);
        this.btn_number_5.TabIndex = 7;
        this.btn_number_5.Text = "5";
        this.btn_number_5.UseVisualStyleBackColor = true;
        this.btn_number_5.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_6.Location = new System.Drawing.Point(72, 70);
        this.btn_number_6.Name = "btn_number_6";
        this.btn_number_6.Size = new System.Drawing.Size(28, 28);
        this.btn_number_6.TabIndex = 8;
        this.btn_number_6.Text = "6";
        this.btn_number_6.UseVisualStyleBackColor = true;
        this.btn_number_6.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_1.Location = new System.Drawing.Point(8, 102);
        this.btn_number_1.Name = "btn_number_1";
        this.btn_number_1.Size = new System.Drawing.Size(28, 28);
        this.btn_number_1.TabIndex = 10;
        this.btn_number_1.Text = "1";
        this.btn_number_1.UseVisualStyleBackColor = true;
        this.btn_number_1.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_2.Location = new System.Drawing.Point(40, 102);
        this.btn_number_2.Name = "btn_number_2";
        this.btn_number_2.Size = new System.Drawing.Size(28, 28);
        this.btn_number_2.TabIndex = 11;
        this.btn_number_2.Text = "2";
        this.btn_number_2.UseVisualStyleBackColor = true;
        this.btn_number_2.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_3.Location = new System.Drawing.Point(72, 102);
        this.btn_number_3.Name = "btn_number_3";
        this.btn_number_3.Size = new System.Drawing.Size(28, 28);
        this.btn_number_3.TabIndex = 12;
        this.btn_number_3.Text = "3";
        this.btn_number_3.UseVisualStyleBackColor = true;
        this.btn_number_3.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_0.Location = new System.Drawing.Point(8, 134);
        this.btn_number_0.Name = "btn_number_0";
        this.btn_number_0.Size = new System.Drawing.Size(28, 28);
        this.btn_number_0.TabIndex = 14;
        this.btn_number_0.Text = "0";
        this.btn_number_0.UseVisualStyleBackColor = true;
        this.btn_number_0.Click += new System.EventHandler(this.btn_number_click);

        this.btn_number_dot.Location = new System.Drawing.Point(40, 134);
        this.btn_number_dot.Name = "btn_number_dot";
        this.btn_number_dot.Size = new System.Drawing.Size(28, 28);
        this.btn_number_dot.TabIndex = 15;
        this.btn_number_dot.Text = ".";
        this.btn_number_dot.UseVisualStyleBackColor = true;
        this.btn_number_dot.Click += new System.EventHandler(this.btn_number_click);

        this.btn_equal.Location = new System.Drawing.Point(72, 134);
        this.btn_equal.Name = "btn_equal";
        this.btn_equal.Size = new System.Drawing.Size(28, 28);
        this.btn_equal.TabIndex = 16;
        this.btn_equal.Text = "=";
        this.btn_equal.UseVisualStyleBackColor = true;
        this.btn_equal.Click += new System.EventHandler(this.btn_equal_click);

        this.btn_operation_div.Location = new System.Drawing.Point(104, 38);
        this.btn_operation_div.Name = "btn_operation_div";
        this.btn_operation_div.Size = new System.Drawing.Size(28, 28);
        this.btn_operation_div.TabIndex = 4;
        this.btn_operation_div.Text = "/";
        this.btn_operation_div.UseVisualStyleBackColor = true;
        this.btn_operation_div.Click += new System.EventHandler(this.btn_operation_click);

        this.btn_operation_mult.Location = new System.Drawing.Point(104, 70);
        this.btn_operation_mult.Name = "btn_operation_mult";
        this.btn_operation_mult.Size = new System.Drawing.Size(28, 28);
        this.btn_operation_mult.TabIndex = 9;
        this.btn_operation_mult.Text = "*";
        this.btn_operation_mult.UseVisualStyleBackColor = true;
        this.btn_operation_mult.Click += new System.EventHandler(this.btn_operation_click);

        this.btn_operation_plus.Location = new System.Drawing.Point(104, 102);
        this.btn_operation_plus.Name = "btn_operation_plus";
        this.btn_operation_plus.Size = new System.Drawing.Size(28, 28);
        this.btn_operation_plus.TabIndex = 13;
        this.btn_operation_plus.Text = "+";
        this.btn_operation_plus.UseVisualStyleBackColor = true;
        this.btn_operation_plus.Click += new System.EventHandler(this.btn_operation_click);

        this.btn_operation_minus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
        this.btn_operation_minus.Location = new System.Drawing.Point(104, 134);
        this.btn_operation_minus.Name = "btn_operation_minus";
        this.btn_operation_minus.Size = new System.Drawing.Size(28, 28);
        this.btn_operation_minus.TabIndex = 17;
        this.btn_operation_minus.Text = "-";
        this.btn_operation_minus.UseVisualStyleBackColor = true;
        this.btn_operation_minus.Click += new System.EventHandler(this.btn_operation_click);

        this.btn_Clear.Location = new System.Drawing.Point(136, 38);
        this.btn_Clear.Name = "btn_Clear";
        this.btn_Clear.Size = new System.Drawing.Size(25, 60);
        this.btn_Clear.TabIndex = 5;
        this.btn_Clear.Text = "C";
        this.btn_Clear.UseVisualStyleBackColor = true;
        this.btn_Clear.Click += new System.EventHandler(this.btn_clear_click);

        this.tb_Text.BackColor = System.Drawing.SystemColors.Window;
        this.tb_Text.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.tb_Text.Location = new System.Drawing.Point(4, 8);
        this.tb_Text.Name = "tb_Text";
        this.tb_Text.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.tb_Text.Size = new System.Drawing.Size(161, 25);
        this.tb_Text.TabIndex = 0;
        this.tb_Text.Text = "0";
        this.tb_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.ClientSize = new System.Drawing.Size(170, 168);
        this.Controls.Add(this.tb_Text);
        this.Controls.Add(this.btn_Clear);
        this.Controls.Add(this.btn_operation_minus);
        this.Controls.Add(this.btn_operation_plus);
        this.Controls.Add(this.btn_operation_mult);
        this.Controls.Add(this.btn_operation_div);
        this.Controls.Add(this.btn_equal);
        this.Controls.Add(this.btn_number_dot);
        this.Controls.Add(this.btn_number_0);
        this.Controls.Add(this.btn_number_3);
        this.Controls.Add(this.btn_number_2);
        this.Controls.Add(this.btn_number_1);
        this.Controls.Add(this.btn_number_6);
        this.Controls.Add(this.btn_number_5);
        this.Controls.Add(this.btn_number_4);
        this.Controls.Add(this.btn_number_8);
        this.Controls.Add(this.btn_number_9);
        this.Controls.Add(this.btn_number_7);
        this.MinimizeBox = false;
        this.MaximizeBox = false;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Name = "TzCalculatorForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Calculator";
        this.ResumeLayout(false);
    }
    #endregion
}
