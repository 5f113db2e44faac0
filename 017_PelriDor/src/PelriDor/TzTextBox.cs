/*
 * Text box that limits input according to TzInputType. OnKeyPress filters each keystroke by an
 * allowed character set and by parsing the text that would result. WndProc checks pastes, and
 * values assigned through Text are dropped when IsValidateText rejects them. After a valid
 * assignment, and whenever focus is lost, UpdateText reformats numeric kinds through TzFormat.
 * Number kinds add Ctrl+[ and Ctrl+] to select the whole or fractional part, amount kinds open a
 * calculator on Ctrl+K, and the tooltip shows the current text unless a password character is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;

using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// TzTextBox
	/// </summary>
	public class TzTextBox : System.Windows.Forms.TextBox
	{
		#region Members

        // Required designer variable.
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip = null;

        private TzInputType     inputType  = TzInputType.Text;
        private bool            allowPaste = true;

        /// <summary>
        /// Editing control characters that every filtered kind must let through; they are appended
        /// to each AcceptCharacters set and skip the parse check in OnKeyPress.
        /// </summary>
        private string          allowKeys  = ((char)Keys.Back).ToString() + 
                                             ((char)Keys.Enter).ToString() + 
                                             ((char)Keys.Escape).ToString() + 
                                             "\u0018" + // Ctrl+X
                                             "\u0003" + // Ctrl+C
                                             "\u0016" + // Ctrl+V
                                             "\u001A";  // Ctrl+Z
        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool WithTooltip { get; set; } = true;

        /// <summary>
        /// Представление _Text в соответствии с настройками InputType.
        /// </summary>
        public override string Text 
		{
			get { return base.Text; }
            set 
            {
                // Вычисление _Decimal, _Integer, _Amount, _Rate.
                string _Text = value;
                // A value that fails validation is dropped without an error, and the previous text
                // stays.
                if (IsValidateText(_Text))
                {
                    base.Text = _Text;
                    // UpdateText writes base.Text, so the reformatting does not pass back through
                    // this setter.
                    UpdateText();
                    Select(0, 0); // Снятие выделения вставленного текста.
                }
            }
		}

        // Целочисленное значение.
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IntValue
        {
            get 
			{ 
				int ret = 0;
                // Any unparsable text reads as 0; e.g. "" or "12.5" gives 0.
                int.TryParse(Text, out ret);
                return ret; 
			}
            set { Text = value.ToString(); }
        }

        // Десятичное значение.
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal DecimalValue
        {
            get 
			{ 
				decimal ret = 0;
                decimal.TryParse(Text, out ret);
                return ret;
			}
            set 
            { 
                // Writes only when the numeric value differs, so an equal value does not reformat
                // the text or reset the selection; 1.0 and 1.00 count as equal.
                if (DecimalValue != value)
                    Text = value.ToString(); 
            }
        }

		// Тип вводимых символов.
        [DefaultValue(TzInputType.Text)]
        [Description("Specifies the set of characters accepted by the InputTextBox.")]
        public virtual TzInputType InputType
        {
			get {return inputType;}
            set
            {
                // Switching kind also resets the text: text-like kinds become empty and numeric
                // kinds become "0". Rate and VatRate keep the current text.
                inputType = value;

                switch (value)
                {
                    case TzInputType.Text:
                    case TzInputType.Number:
                    case TzInputType.SpecialText:
                    case TzInputType.UID:
                    case TzInputType.NoZeroAmount:	
			            Text = string.Empty;
                        break;
                    case TzInputType.Integer:
                    case TzInputType.Decimal:
                    case TzInputType.Double:
                    case TzInputType.Amount:
                    case TzInputType.Salary:
                    case TzInputType.Percent:
	                    Text = "0";
                        break;
                }
            }
        }

        [DefaultValue(true)]
        [Description("Determines if the user can paste text into the InputTextBox.")]
        public bool AllowPaste
        {
			get { return allowPaste; }
			set { allowPaste = value; }
        }

        // Это числовое поле?
        public bool IsNumberControl
        {
        	get
            {
        	    // Number and UID accept only digits but are not treated as numbers here, so they
        	    // get neither the separator shortcuts nor the "-0"/"0.0" handling.
        	    return (InputType == TzInputType.Integer ||
                        InputType == TzInputType.Decimal || 
                        InputType == TzInputType.Double || 
                        InputType == TzInputType.Salary || 
                        InputType == TzInputType.Amount || 
                        InputType == TzInputType.NoZeroAmount || 
                        InputType == TzInputType.Rate ||
                        InputType == TzInputType.VatRate ||
                        InputType == TzInputType.Percent);
            }
        }
        
        // Символы, которые можно ввести в данное поле.
        private string AcceptCharacters
		{
			get
			{
				switch (InputType)
				{
					case TzInputType.Number:
					case TzInputType.Integer:
						return "0123456789" + "-" + allowKeys;
					case TzInputType.Decimal:
					case TzInputType.Double:
					case TzInputType.Amount:
					case TzInputType.Salary:
					case TzInputType.Rate:
					case TzInputType.VatRate:
					case TzInputType.NoZeroAmount:	
						// The separator comes from the current culture, so it is "," or "."
						// depending on the user's settings.
						return "0123456789" + "-" + allowKeys + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
					case TzInputType.Percent:
						// Percent has no '-', so negative values cannot be typed.
						return "0123456789" + allowKeys + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			        case TzInputType.SpecialText:
			        	// OnKeyPress additionally admits letters for SpecialText.
			        	return "0123456789" + "_" + allowKeys;	
				    case TzInputType.UID:
			        	return "0123456789" + allowKeys;	
					default:
						return string.Empty;
				}
			}
		}

        #endregion

        #region Constructor

        public TzTextBox()
        {
            // 4000 matches the length limit that SetTooltip applies.
            MaxLength = 4000;
            
            InitControl();
        }

        // Инициализация.
        private void InitControl()
        {
            InitializeComponent();
            
            tooltip = new ToolTip();
        }

        // Освобождение занятых ресурсов.
        private void DoneControl()
        {
            // Выгружаем подсказку.
            if (tooltip != null)
            {
                tooltip.Dispose();
				tooltip = null;
            }
        
            if (components != null)
            {
                components.Dispose();
            }
        }

        #endregion

        #region Support routines

        // Получение заданного в процессе выполнения метода OnKeyPress.
        private string GetActualText(char ch)
        {
            int selStart = SelectionStart;
            int selLength = SelectionLength;
            // Predicts the text after the key replaces the selection; e.g. Text "123",
            // SelectionStart 1, SelectionLength 1, ch '5' gives otherLength 1 and the result
            // "153".
            int otherLength = Text.Length - selLength - selStart;

			string mask = ch.ToString();

			// Случай, когда в поле будет присутствовать запятая, но без цифр до и после ее.
			if (IsNumberControl)
			{
				// When a number box is empty or fully selected, a lone '-' or separator would not
				// parse, so it is tested as "-0", "0.0" or "0,0" and the key is allowed.
				if (Text.Length == 0 || Text.Length == selLength)
				{
					switch (ch)
					{
						case '-':
							mask = "-0";
							break;
						case '.':
							mask = "0.0";
							break;
						case ',':
							mask = "0,0";
							break;
					}
				}
			}

		    return Text.Substring(0, selStart) + mask + Text.Substring(selStart + selLength, otherLength);
        }

        // Вызов калькулятора.
        private void ShowCalculator()
        {
            // Only amount kinds get the calculator, and only while the box is enabled and
            // editable.
            if (InputType == TzInputType.Amount || InputType == TzInputType.NoZeroAmount)
            {
                if (Enabled && !ReadOnly)
				{
					using (TzFormCalculator form = new TzFormCalculator())
					{
						// Centres the modal form horizontally under the box: x = Width/2 -
						// form.Width/2 and y = Height in client coordinates, then converted to
						// screen coordinates.
						form.Location = PointToScreen(new Point(Width/2 - form.Width/2, Height));
						form.Value = DecimalValue;

						form.ShowDialog(FindForm());

						// Assigning through DecimalValue also validates and reformats the returned
						// value.
						DecimalValue = form.Value;
		                SelectAll();							
					}
				}	
            }
        }

        // Вычисление _Text в соответствии с заданными настройками.
        private void UpdateText()
        {
            switch (InputType)
            {
                case TzInputType.Integer:
                    // Normalises the text through a parse round trip; e.g. "007" becomes "7".
                    base.Text = IntValue.ToString();
                    break;
                case TzInputType.Decimal:
                case TzInputType.Double:
                    base.Text = DecimalValue.ToString();
                    break;
                case TzInputType.Amount:
                case TzInputType.Salary:
                    base.Text = TzFormat.ConvertCurrencyToString(DecimalValue);
                    break;
		        case TzInputType.NoZeroAmount:
			        // A zero amount is shown as an empty box instead of a formatted zero.
			        base.Text = DecimalValue == decimal.Zero ? string.Empty : TzFormat.ConvertCurrencyToString(DecimalValue);
			        break;
		        case TzInputType.Rate:
                    base.Text = TzFormat.ConvertRateToString(DecimalValue);
                    break;
                case TzInputType.VatRate:
                    base.Text = TzFormat.ConvertVatRateToString(DecimalValue);
                    break;
            }
        }

        #endregion

        #region Public routines

        // Установка фокуса на текстовом редакторе.
        public new void Focus()
        {
            // Declared with new, so calls made through a Control reference reach the base Focus
            // without selecting the text.
            base.Focus();
            SelectAll();
        }

        // Установка выделения на всем _Text.
        public void SelectAll()
        {
            // Selects only when the selection is not already the whole text.
            if (SelectedText != Text)
            {
                Select(0, 0);
                base.SelectAll();
            }
        }

        // Проверка строки на соответствие настройкам.
        public bool IsValidateText(string text, bool fromClipboard = false)
        {
            if (text == null)
            {
                // A null value is validated as the empty string.
                text = string.Empty;
            }
            
            bool ret = true;

            switch (InputType)
            {
                case TzInputType.Integer:
                    int _integer;
                    // An empty string fails here, so Text = "" is dropped for Integer and the
                    // decimal kinds.
                    ret = int.TryParse(text, out _integer);
                    break;
                case TzInputType.NoZeroAmount:	
		            // Пустая строка, для данного типа возможна.
		            ret = string.IsNullOrEmpty(text) || decimal.TryParse(text, out var value);
		            break;
                case TzInputType.Decimal:
                case TzInputType.Double:
                case TzInputType.Amount:
                case TzInputType.Salary:
                case TzInputType.Rate:
                case TzInputType.VatRate:
		            ret = decimal.TryParse(text, out var _decimal);
                    // Для буфера обмена браузеров.
                    if (!ret)
                    {
	                    // If parsing in the current culture fails, the invariant culture with
	                    // NumberStyles.Any is tried; e.g. "1,234.50" under a comma-decimal culture
	                    // passes here. For a paste, the clipboard is then rewritten in
	                    // current-culture form before the paste proceeds.
	                    ret = decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var check);
	                    if (ret && fromClipboard)
		                    Clipboard.SetText(check.ToString());
                    }

                    break;
                case TzInputType.Percent:
                    decimal _percent;
                    ret = decimal.TryParse(text, out _percent);
                    // The range is 0 to 100 inclusive; a failed parse leaves 0 and ret already
                    // false, so the range test cannot turn a failure into success.
                    if (_percent < decimal.Zero || _percent > 100) ret = false;
                    break;
            }

            return ret;
        }

        // Установка подсказки.
        public void SetTooltip(string text)
        {
            // An over-long text or WithTooltip being false skips the update, but an empty text
            // always passes through and clears the tooltip.
            if (!string.IsNullOrEmpty(text) && (text.Length > 4000 || !WithTooltip))
                return;
            
            tooltip.SetToolTip(this, text);
        }

        // Удаление подсказки.
        public void DelTooltip()
        {
            tooltip.RemoveAll();
        }

        #endregion

        #region Overriden routines

        protected override void OnGotFocus(EventArgs eventArgs)
        {
			// Process-wide flag shared by every instance; it is set before the base handler and
			// cleared after it on focus loss.
			TzTypesSettings.isTextBoxFocused = true;
		
			base.OnGotFocus(eventArgs);
        }

        protected override void OnLostFocus(EventArgs eventArgs)
        {
            // Необходимо, чтобы Text считал введеное инфо.
            UpdateText();

            base.OnLostFocus(eventArgs);

			TzTypesSettings.isTextBoxFocused = false;
        }

        protected override void WndProc(ref Message m)
        {
        	// The paste is swallowed when pasting is disallowed or the clipboard text alone fails
        	// validation; the text it would be combined with is not checked.
        	if (m.Msg == (int)Win32.WMsg.WM_PASTE)
                if (!AllowPaste || !IsValidateText(Clipboard.GetText(), true))
                    return;
            
			base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Установка выделения на всем _Text.
            if (keyData == (Keys)Win32.VKeys.VK_F5)
            {
                // F5 selects the text but still falls through to the base handler.
                SelectAll();
            }
            
		    // Ctrl+[ - Dec
		    if (keyData == (Keys.Control | Keys.Oem4))
		    {
                if (IsNumberControl)
                {
                    string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                    // Ctrl+[ selects from the start up to the separator; e.g. "12,50" with ","
                    // selects "12". With no separator present, one is appended through the Text
                    // setter first.
                    int pos = Text.IndexOf(sep);
                    if (pos == -1)
                    {
                        if (string.IsNullOrEmpty(Text))
                            Text = "0";
                        Text += sep;
                        pos = Text.IndexOf(sep);
                    }
                    Select(0, pos);
                    
                    return true;
                }
            }

		    // Ctrl+] - Frac
		    if (keyData == (Keys.Control | Keys.Oem6))
		    {
                if (IsNumberControl)
                {
                    string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                    int pos = Text.IndexOf(sep);
                    if (pos == -1)
                    {
                        if (string.IsNullOrEmpty(Text))
                            Text = "0";
                        Text += sep;
                        pos = Text.IndexOf(sep);
                    }
                    // Selects everything after the separator; e.g. "12,50" gives pos 2 and length
                    // 5 - 2 - 1 = 2, which selects "50".
                    Select(pos + 1, Text.Length - pos - 1);
                    
                    return true;
                }
            }

            // Вызов калькулятора.
            if (keyData == (Keys.Control | Keys.K))
            {
                ShowCalculator();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        protected override void OnKeyPress(KeyPressEventArgs ea)
        {
            // The base call comes first, so KeyPress subscribers see the key before filtering and
            // may already have set Handled.
            base.OnKeyPress(ea);
            
            if (InputType == TzInputType.Text)
                return;

            // Для спецтекста возможно только ввести [A-Za-z_0-9].
            if (InputType == TzInputType.SpecialText)
            {
                if (!char.IsLetterOrDigit(ea.KeyChar) && ea.KeyChar != '_' && AcceptCharacters.IndexOf(ea.KeyChar) == -1)
                {
                    ea.Handled = true;
                    return;
                }
            }
            else if (AcceptCharacters.IndexOf(ea.KeyChar) == -1)
            {
                // An unlisted key is marked handled, but the predicted-text check below still
                // runs.
                ea.Handled = true;
            }

            // Проверка введеного _Text.
            if (allowKeys.IndexOf(ea.KeyChar) == -1)
            {
                string text = GetActualText(ea.KeyChar);

                switch (InputType)
                {
                    case TzInputType.Integer:
			            int _integer;
                        // Rejects keys whose result overflows or does not parse; e.g. "2147483647"
                        // plus another digit exceeds int and is refused.
                        if (!int.TryParse(text, out _integer))
                            ea.Handled = true;
                        break;
		            case TzInputType.NoZeroAmount:	
			            // Пустая строка, для данного типа возможна.
			            if (!string.IsNullOrEmpty(text) && !decimal.TryParse(text, out var value))
				            ea.Handled = true;
			            break;
                    case TzInputType.Decimal:
                    case TzInputType.Double:
                    case TzInputType.Amount:
                    case TzInputType.Salary:
                    case TzInputType.Rate:
                    case TzInputType.VatRate:
			            decimal _decimal;
                        if (!decimal.TryParse(text, out _decimal))
                            ea.Handled = true;
                        break;
                    case TzInputType.Percent:
                        decimal _percent;
                        bool tryParse = decimal.TryParse(text, out _percent);
                        // E.g. "95" plus '5' predicts "955", which is over 100, so the key is
                        // refused.
                        if (_percent < decimal.Zero || _percent > 100) tryParse = false;
                        if (!tryParse)
                            ea.Handled = true;
                        break;
                    default:
                        break;
				}
            }
        }

        protected override void OnEnter(EventArgs eventArgs)
        {
            base.OnEnter(eventArgs);

            SelectAll();
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            
            // Read-only boxes are taken out of the tab order, and editable ones are put back.
            TabStop = !ReadOnly;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            
            // Для паролей не показываем.
            if (PasswordChar == 0)
                SetTooltip(Text);
        }
        
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Для паролей не показываем.
            if (PasswordChar == 0)
                DelTooltip();
        }
        
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
				DoneControl();
            }

            base.Dispose(disposing);
        }

        #endregion
        
        #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
