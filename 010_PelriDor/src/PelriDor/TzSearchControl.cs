/*
 * Provides a grid search-cell editor that hosts one inner editor picked by SearchType: a text box,
 * a person-role text control or a three-state check box. A "..." button sits at the right edge and
 * raises SearchClick. Value reads and writes go through whichever editor currently exists; every
 * write is first normalized by IsCorrectValue, then raises ValueChanged and repaints. TzSearchInfo
 * holds one filter condition (exact value, range bounds, equal/invert/empty flags) and renders it
 * as text. Date strings in a TzSearchInfo are resolved through the static TzGUIDateJokerManager,
 * whose fiscal-year bounds come from SetDates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ObbenixSAPI;
using ObbenixCommon;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// The SearchType setter removes editors that do not match the new type and creates at most one
	/// new editor per call; currentControl points at the editor last placed.
	/// </summary>
	public class TzSearchControl : UserControl, IControlsInfo
	{
		/// <summary>
		/// Off-screen check box used only by Draw to render bool or CheckState values into a
		/// bitmap; it is never added to Controls.
		/// </summary>
		private CheckBox _checkBox = new CheckBox();

		private SolidBrush backBrush = new SolidBrush(Color.White);
		private SolidBrush foreBrush = new SolidBrush(Color.Black);		
		/// <summary>
		/// Area left of the button (width = Width - Height), recomputed in OnResize; its size
		/// becomes the size of the active editor.
		/// </summary>
		private Rectangle rect = Rectangle.Empty;
		private StringFormat strFormat = new StringFormat();
		/// <summary>
		/// Editor text captured each time the control becomes visible; pressing Escape in the
		/// editor puts this text back.
		/// </summary>
		private string tempValue = string.Empty;

		/// <summary>
		/// Происходит при нажати клавиша Delete.
		/// </summary>
		public event EventHandler DeletePressed;
		
		/// <summary>
		/// Происходит при нажатии на кнопку "выбора" для расширенного ввода параметра.
		/// </summary>
		public event EventHandler SearchClick;
		private TzSearchControl.TzDropDownButton button;
		private TzFilterPersonRole.TzPersonRoleSelector personRoleSelector;
		private TzTextBox _edit;
		private TzPersonRoleControl _editPersonRole;
		private TzGridCheckBoxControl _check;
		private System.Windows.Forms.Control currentControl;
		private TzSearchType searchType;
		private TzSearchInfo defaultValue;

		public TzSearchControl()
		{
			
			// An empty condition with isEqual set, the same shape IsCorrectValue falls back to.
			defaultValue = new TzSearchInfo(null,null,null,false,true,false,false);
			// External control
			this.button = new TzSearchControl.TzDropDownButton();
			// The field is typed as TzDropDownButton, so this subscribes to that class's own Click
			// event, which it raises on mouse-up, rather than to Control.Click.
			this.button.Click += new System.EventHandler(this.button_Click);
			this.button.TabStop = true;
			this.button.TabIndex = 1;
			
			// TzSearchControl control
			this.rect.Location = new Point(0,0);
			// Changing Height runs OnResize, which makes the button a 16x16 square at the right
			// edge.
			this.Height = 16;
			// Add external controls
			this.Controls.Add(this.button);
			
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TzSearchType SearchType
		{
			get
			{
				return searchType;
			}
			set
			{
				// Rebuilds when nothing has been built yet even if the value equals the current
				// type, so the first assignment, including the enum default, still places an
				// editor.
				if (currentControl == null || value != searchType)
				{
					searchType = value;
					// Each flag marks an existing editor to tear down: the text box survives only
					// a switch to Unknown, the person-role control only PersonRole, and the check
					// box only CheckBox.
					bool hasEdit = (_edit != null && searchType != TzSearchType.Unknown);
					bool hasEditPerson = (_editPersonRole != null && searchType != TzSearchType.PersonRole);
					bool hasCheck = (_check != null && searchType != TzSearchType.CheckBox);
					if (hasEdit)
					{
						this._edit.KeyDown -= new KeyEventHandler(this.edit_KeyDown);
						this._edit.LostFocus -= new EventHandler(this.edit_LostFocus);
						this.Controls.Remove(_edit);
						this._edit.Dispose(); this._edit = null;
					}
					if (hasCheck)
					{
						this._check.Click -= new System.EventHandler(this._check_Click);
						this.Controls.Remove(_check);
						this._check.Dispose(); this._check = null;
					}
					if (hasEditPerson)
					{
						this._editPersonRole.KeyDown -= new KeyEventHandler(this.edit_KeyDown);
						this._editPersonRole.LostFocus -= new EventHandler(this.edit_LostFocus);
						this.Controls.Remove(_editPersonRole);
						this._editPersonRole.Dispose(); this._editPersonRole = null;
						// The selector describes the person-role text, so it is dropped with that
						// editor; otherwise the Value getter could substitute tokens from old
						// text.
						this.personRoleSelector = null;
					}

					// The null checks let an editor kept by the teardown step be reused;
					// currentControl then still points at it.
					if (searchType == TzSearchType.CheckBox && _check == null) // Checkbox
					{
						_check = new TzGridCheckBoxControl();
						// AutoCheck is off so _check_Click alone drives the three-state cycle;
						// Indeterminate means no filter on this column.
						_check.AutoCheck = false;
						this._check.Click += new System.EventHandler(this._check_Click);
						_check.CheckState = CheckState.Indeterminate;
						_check.Visible = true;
						currentControl = _check;

					}
					else if ((searchType == TzSearchType.ComboBox || searchType == TzSearchType.Unknown) && _edit == null) // TzEdit
					{
						_edit = new TzTextBox();
						this._edit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						this._edit.KeyDown += new KeyEventHandler(this.edit_KeyDown);
						this._edit.LostFocus += new EventHandler(this.edit_LostFocus);
						currentControl = _edit;
					}
					else if (searchType == TzSearchType.PersonRole && _editPersonRole == null)
					{
						_editPersonRole = new TzPersonRoleControl();
						this._editPersonRole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						this._editPersonRole.KeyDown += new KeyEventHandler(this.edit_KeyDown);
						this._editPersonRole.LostFocus += new EventHandler(this.edit_LostFocus);
						currentControl = _editPersonRole;
					}
					// TabIndex 0 puts the editor before the button (TabIndex 1). rect is empty
					// until the first OnResize, so the editor gets its real size there.
					this.Controls.Add(currentControl);
					currentControl.Location = new Point(0, 0);
					currentControl.TabStop = true;
					currentControl.TabIndex = 0;
					currentControl.Size = rect.Size;
				}
			}
		}

		void _check_Click(object sender, EventArgs e)
		{
			// Cycles Checked -> Unchecked -> Indeterminate -> Checked.
			_check.CheckState = _check.CheckState == CheckState.Checked ? CheckState.Unchecked : _check.CheckState == CheckState.Unchecked ? CheckState.Indeterminate : CheckState.Checked;
		}

		/// <summary>
		/// Maps to the Enabled flag of the text or person-role editor; the check box is unaffected,
		/// and the getter returns false when only the check box exists.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool EditReadOnly
		{
			get
			{
				if (_edit != null)
					return _edit.Enabled;
				if (_editPersonRole != null)
					return _editPersonRole.Enabled;
				return false;
			}
			set
			{
				if (_edit != null)
					_edit.Enabled = value;
				else if (_editPersonRole != null)
					_editPersonRole.Enabled = value;
			}
		}

		/// <summary>
		/// Fixed answers for the IControlsInfo contract: no tooltip, no grid binding, no click
		/// emulation and no owning filter control.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return string.Empty;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsBindingGrid
		{
			get
			{
				return false;
			}
			set
			{
				;
			}
		}

		public bool EmulateMouseClick
		{
			get
			{
				return false;
			}
		}
		
		public TzFilterControl FilterControl
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Raised from the Value setter after each write; IsCorrectValue never returns null, so
		/// every assignment raises it.
		/// </summary>
		public event EventHandler ValueChanged;

		public bool GenerateValueChangedOnLeaving
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns false without assigning any of the ref arguments.
		/// </summary>
		public bool ParseFilter (string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
		{
			return false;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DefaultValue
		{
			get
			{
				return defaultValue;
			}
			// Null and anything that is not a TzSearchInfo are ignored, leaving the previous
			// default.
			set
			{
				if (value != null)
				{
					TzSearchInfo info = value as TzSearchInfo;
					if (info != null)
						defaultValue = info;
				}
			}
		}

		public bool IsDefaultDrawing
		{
			get
			{
				return true;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
				// Reads from the first existing editor in this order: text box, person-role
				// control, check box; null when none exists yet.
				if (_edit != null)
				{
					return _edit.Text;
				}
				if (_editPersonRole != null)
				{
					string value = _editPersonRole.Text;
					// The selector's display string (its ToString) is replaced by the text of its
					// Value, so callers get the stored form rather than the text the user sees.
					if (personRoleSelector != null)
						value = value.Replace(personRoleSelector.ToString(), personRoleSelector.Value.ToString());
					return value;
				}
				if (_check != null)
				{
					// Checked and Unchecked come back as a bool; Indeterminate comes back as an
					// empty string.
					return _check.CheckState != CheckState.Indeterminate ? (object)_check.Checked : (object)string.Empty;
				}
				return null;
			}
			set
			{
				// The check box is reset before anything else; the branch below then sets its
				// final state from the new value.
				if (_check != null)
					_check.CheckState = CheckState.Indeterminate;
				// Unsupported input becomes an empty condition. For example, an int 5 becomes an
				// empty TzSearchInfo, and its ToRealString is "" because no part is set, so the
				// text box is cleared.
				object currentValue = this.IsCorrectValue(value);
				if(currentValue != null)
				{
					if (_edit != null)
					{
						// Exact type test: ToRealString skips date-joker resolution, so the raw
						// text of the condition is shown for editing.
						if (currentValue.GetType() == typeof(TzSearchInfo))
							_edit.Text = ((TzSearchInfo)currentValue).ToRealString();
						else
							_edit.Text = currentValue.ToString();
					}
					else if (_editPersonRole != null)
					{
						string currentString = string.Empty;
						if (currentValue.GetType() == typeof(TzSearchInfo))
							currentString = ((TzSearchInfo)currentValue).ToRealString();
						else
							currentString = currentValue.ToString();
						// personRoleSelector is passed by ref, so the parse may replace the
						// selector that the getter later uses for substitution.
						currentString = TzFilterPersonRole.TzPersonRoleSelector.ParseToPersonRole(currentString, ref personRoleSelector);
						_editPersonRole.Text = currentString;
					}
					else if (_check != null)
					{
						CheckState currentState = CheckState.Indeterminate;
						// A TzSearchInfo counts only when its Value is a bool or CheckState; a
						// string such as "true" leaves the box Indeterminate.
						if (currentValue.GetType() == typeof(TzSearchInfo))
						{
							object infoValue = ((TzSearchInfo)currentValue).Value;
							if (infoValue != null)
							{
								if (infoValue.GetType() == typeof(bool))
									currentState = (bool)infoValue ? CheckState.Checked : CheckState.Unchecked;
								else if (infoValue.GetType() == typeof(CheckState))
									currentState = (CheckState)infoValue;
							}
						}
						else
						{
							if (currentValue.GetType() == typeof(bool))
								currentState = (bool)currentValue ? CheckState.Checked : CheckState.Unchecked;
							else if (currentValue.GetType() == typeof(CheckState))
								currentState = (CheckState)currentValue;
						}
						_check.CheckState = currentState;
					}
					if(ValueChanged != null)
					{
						ValueChanged.Invoke(this,EventArgs.Empty);
					}
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Passes exactly-typed TzSearchInfo, string, bool and CheckState values through unchanged;
		/// null or any other type yields a new empty condition, never null.
		/// </summary>
		public object IsCorrectValue(object value)
		{
			if (value != null &&
				(value.GetType() == typeof(TzSearchInfo) || value.GetType() == typeof(string)))
				return value;
			if (value != null &&
				(value.GetType() == typeof(bool) || value.GetType() == typeof(CheckState)))
				return value;
			return new TzSearchInfo(null, null, null, false, true, false, false);
		}

		/// <summary>
		/// Null becomes an empty string; anything else uses its ToString.
		/// </summary>
		public string TextValue(object value)
		{
			if(value != null)
			{
				return value.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Places a 12x12 box inside rect according to the alignment of the requested format. For
		/// example, with rect 100x16 and centered alignment: left = (100-12)/2 = 44, top =
		/// (16-12)/2-1 = 1, giving (Left+44, Top+1, 12, 12). The parameter and the local format
		/// hide the fields of the same names.
		/// </summary>
		protected Rectangle BoxRectangle(Rectangle rect)
		{
			StringFormat strFormat = TzControlPaint.GetStringFormat(ContentAlignment.MiddleCenter);
			int left = 0;
			int top = 0;
			if(strFormat.Alignment == StringAlignment.Near) 
			{
				left = 0;
			}
			else if(strFormat.Alignment == StringAlignment.Center)
			{
				left = (rect.Width- 12)/2;
			}
			else
			{
				left = rect.Width - 11;
			}
			switch(strFormat.LineAlignment)
			{
				case StringAlignment.Center:
					top = (rect.Height - 12)/2 - 1;
					break;
				case StringAlignment.Near:
					top = 0;
					break;
				case StringAlignment.Far:
					top = rect.Height- 12 -2;
					break;
			}
			return new Rectangle(rect.Left + left , rect.Top + top, 12, 12);
		}

		/// <summary>
		/// Paints only bool and CheckState values; anything else, including null, draws nothing.
		/// The off-screen check box is styled for the cell, rendered into a bitmap of the cell's
		/// size and drawn at the cell's top-left. editable drives Enabled, so read-only cells get
		/// the disabled look.
		/// </summary>
		public void Draw (Graphics g, System.Drawing.Rectangle DisplayRectangle,  object value,
			Font font,Color foreColor,Color backColor, bool editable)
		{
			if(value != null)
			{
				if(value.GetType() == typeof(bool) || value.GetType() == typeof(CheckState))
				{
					if(value.GetType() == typeof(bool))
					{
						_checkBox.Checked = (bool)value;
					}
					else if (value.GetType() == typeof(CheckState))
					{
						_checkBox.CheckState = (CheckState)value;
					}
					_checkBox.Size = DisplayRectangle.Size;
					_checkBox.CheckAlign = ContentAlignment.MiddleCenter;
					_checkBox.Font = font;
					_checkBox.ForeColor = foreColor;
					_checkBox.BackColor = backColor;
					_checkBox.Enabled = editable;
					using(Bitmap chkBm = new Bitmap(_checkBox.Width, _checkBox.Height))
					{
						_checkBox.DrawToBitmap(chkBm, new Rectangle(0,0,chkBm.Width,chkBm.Height));
						Point pos = new Point(DisplayRectangle.Location.X, 
							DisplayRectangle.Location.Y);
						g.DrawImage(chkBm, pos);
					}
				}
			}
		}

		public void Filtering(TzGrid grid, TzColumn column)
		{
		}

		public void ImportFromTable(DataTable dt)
		{
		}

		#region EditEventHandler
		private void edit_LostFocus(object sender, System.EventArgs e)
		{
		}
	
		/// <summary>
		/// Escape restores the text captured when the control was last shown; other keys pass
		/// through untouched.
		/// </summary>
		private void edit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Control control = (Control)sender;
			if(e.KeyData == Keys.Escape)
			{
				control.Text = tempValue;
			}
		}
		#endregion
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Snapshots the text for Escape and selects it all, so typing replaces the old value.
			if(Visible)
			{
				if (this._edit != null)
				{
					tempValue = this._edit.Text;
					this._edit.SelectAll();
				}
				else if (this._editPersonRole != null)
				{
					tempValue = this._editPersonRole.Text;
					this._editPersonRole.SelectAll();
				}
			}
			base.OnVisibleChanged (e);
		}

		protected override void OnEnter(EventArgs e)
		{
			// Moves focus into the text or person-role editor; the check box is not focused here.
			base.OnEnter (e);
			if (this._edit != null)
			{
				this._edit.Focus();
			}
			else if (this._editPersonRole != null)
			{
				this._editPersonRole.Focus();
			}
		}

		/// <summary>
		/// Handles Delete, and Backspace when all text is selected. If all text is selected and
		/// DeletePressed has a handler, that event is raised. Otherwise the selection, or the one
		/// character after the caret, is removed by hand. For example, text "abcd" with the caret
		/// at 1 and nothing selected gives "acd" with the caret kept at 1. Returning true stops
		/// further processing of the key.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (_edit != null && _edit.Visible)
			{
				if((keyData == (Keys.Delete)) ||
					(keyData == Keys.Back && _edit.SelectedText == _edit.Text))
				{
					if(this.DeletePressed != null && _edit.SelectedText == _edit.Text)
					{
						DeletePressed(this,EventArgs.Empty);
					}
					else if(this._edit != null)
					{
						int selStart = _edit.SelectionStart;
						if(_edit.SelectionLength > 0)
						{
							_edit.Text = _edit.Text.Remove(selStart,_edit.SelectionLength);
							// Assigning Text moves the caret, so the saved start is written back.
							_edit.SelectionStart = selStart;
						}
						else if(selStart < _edit.Text.Length)
						{
							_edit.Text = _edit.Text.Remove(selStart,1);
							_edit.SelectionStart = selStart;
						}
					}
					return true;
				}
			}
			if (_editPersonRole != null && _editPersonRole.Visible)
			{
				if((keyData == (Keys.Delete)) ||
					(keyData == Keys.Back && _editPersonRole.SelectedText == _editPersonRole.Text))
				{
					// Same rules as the text-box branch above, applied to the person-role editor.
					if(this.DeletePressed != null && _editPersonRole.SelectedText == _editPersonRole.Text)
					{
						DeletePressed(this,EventArgs.Empty);
					}
					else if(this._editPersonRole != null)
					{
						int selStart = _editPersonRole.SelectionStart;
						if(_editPersonRole.SelectionLength > 0)
						{
							_editPersonRole.Text = _editPersonRole.Text.Remove(selStart,_editPersonRole.SelectionLength);
							_editPersonRole.SelectionStart = selStart;
						}
						else if(selStart < _editPersonRole.Text.Length)
						{
							_editPersonRole.Text = _editPersonRole.Text.Remove(selStart,1);
							_editPersonRole.SelectionStart = selStart;
						}
					}
					return true;
				}
			}
			if (_check != null)
			{
				// For the check box only Delete with a handler is consumed; every other key goes
				// to the base.
				if (keyData == Keys.Delete && DeletePressed != null)
				{
					DeletePressed(this,EventArgs.Empty);
					return true;
				}
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override void OnResize(EventArgs e)
		{
			
			// The button is a square with side Height at the right edge; the editor gets the rest.
			// For example, Width 120 and Height 16 put the button at (104, 0) as 16x16 and make
			// the editor 104x16.
			this.button.Height = this.Height;
			this.button.Location = new Point(this.Width - this.Height,0);
			this.button.Width = this.Height;
			rect.Width = this.Width - this.Height;
			rect.Height = this.Height;	
			if (currentControl != null)
				currentControl.Size = new Size(this.rect.Width, this.rect.Height);
			base.OnResize (e);
		}


		protected override void Dispose( bool disposing )
		{
			// Disposes the button, any editor still referenced, and the brushes and string format
			// created in field initializers.
			if( disposing )
			{
				if(button != null)
					button.Dispose();
				if(_edit != null)
					_edit.Dispose();
				if (_editPersonRole != null)
					_editPersonRole.Dispose();
				if (_check != null)
					_check.Dispose();
				if(backBrush != null)
					backBrush.Dispose();
				if(foreBrush != null)
					foreBrush.Dispose();
				if(strFormat != null)
					strFormat.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Events
		private void button_Click(object sender, System.EventArgs e)
		{
			if(SearchClick != null)
			{
				// Forwards the button press as SearchClick with this control as sender.
				SearchClick(this, EventArgs.Empty);
			}
		}

		#endregion

		#region DropDownButton
		/// <summary>
		/// Custom-drawn "..." button. Its Click event hides Control.Click and is raised from
		/// OnMouseUp after a left press; the painted look follows a small state machine kept in
		/// m_buttonState.
		/// </summary>
		internal class TzDropDownButton : Control
		{
			#region Events
			/// <summary>
			/// Происходит при нажатии на кнопку.
			/// </summary>
			public event System.EventHandler Click;
			#endregion

			#region Fields
			/// <summary>
			/// Colors per state for the border line, the corner points and the fill, used by
			/// OnPaint.
			/// </summary>
			private Color m_normalBorderLineColor = Color.FromArgb(100, 120, 156);
			private Color m_normalBorderPointColor = Color.FromArgb(230, 238, 252);
			private Color m_normalFillColor = Color.FromArgb(179, 209, 252);
			private Color m_hoverBorderLineColor = Color.FromArgb(156, 178, 229);
			private Color m_hoverBorderPointColor = Color.FromArgb(207, 219, 236);
			private Color m_hoverFillColor = Color.FromArgb(198, 235, 255);
			private Color m_pushedBorderLineColor = Color.FromArgb(185, 203, 243);
			private Color m_pushedBorderPointColor = Color.FromArgb(217, 227, 246);
			private Color m_pushedFillColor = Color.FromArgb(124, 164, 240);
			private Color m_disabledBorderLineColor = Color.FromArgb(232, 232, 223);
			private Color m_disabledBorderPointColor = Color.FromArgb(243, 243, 238);
			private Color m_disabledFillColor = Color.FromArgb(237, 237, 230);
			private Color m_disabledArrowColor = Color.FromArgb(201, 201, 194);
			private Color m_arrowColor = Color.FromArgb(77, 97, 133);

			private Container components;
			/// <summary>
			/// Starts at Normal, the first enum member.
			/// </summary>
			private ButtonState m_buttonState;
			private bool m_bMouseInside;
			private StringFormat strFormat;
			#endregion

			#region Constructor/Destructor

			public TzDropDownButton()
			{
				this.strFormat = new StringFormat();
				this.strFormat.Alignment = StringAlignment.Center;
				// StandardClick is off so the base control produces no click of its own; the Click
				// here comes only from OnMouseUp.
				this.SetStyle(ControlStyles.StandardClick, false);
				
			}

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
				base.Dispose( disposing );
			}

			#endregion

			#region Methods

			protected override void OnResize(EventArgs e)
			{
				base.OnResize (e);
				this.Invalidate();
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if ( e.Button == MouseButtons.Left &&
					m_buttonState != ButtonState.Disabled)
				{
					// Capturing the mouse makes the release arrive here even if the pointer has
					// moved off the button.
					this.Capture = true;
					m_buttonState = ButtonState.Pushed;
					this.Invalidate();
				}
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				// Does this button have the mouse captured ?
				if (this.Capture && m_buttonState != ButtonState.Disabled)
				{
					this.Capture = false;
					// Click is raised on any captured release, even outside the button;
					// m_bMouseInside only picks Hover or Normal for the repaint.
					m_buttonState = this.m_bMouseInside ? m_buttonState = ButtonState.Hover : ButtonState.Normal;

					this.Invalidate();

					if (this.Click != null)
					{
						this.Click(this, e);
					}
				}
			}

			protected override void OnMouseEnter(EventArgs e)
			{
				if (m_buttonState != ButtonState.Disabled)
				{
					m_bMouseInside = true;
					// While captured, entering or leaving keeps Pushed so the pressed look stays
					// until release.
					m_buttonState = this.m_buttonState == ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Hover;
					this.Invalidate();
				}
				base.OnMouseEnter (e);
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				if (m_buttonState != ButtonState.Disabled)
				{
					m_bMouseInside = false;
					m_buttonState = this.m_buttonState == ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Normal;
					this.Invalidate();
				}
				base.OnMouseLeave (e);
			}			

			protected override void OnEnter(EventArgs e)
			{
				base.OnEnter (e);
			}

			protected override void OnPaint(PaintEventArgs pe)
			{
				// Draw control
				Rectangle rc = new Rectangle(0, 0,
					this.ClientSize.Width - 1, this.ClientSize.Height- 1);
				Graphics g = pe.Graphics;

				switch (m_buttonState)
				{
					case ButtonState.Hover:
						DrawButtonFace(g, rc, this.m_hoverFillColor, this.m_hoverBorderLineColor, 
							this.m_hoverBorderPointColor, this.m_arrowColor);
						break;
					case ButtonState.Normal:
						DrawButtonFace(g, rc, this.m_normalFillColor, this.m_normalBorderLineColor,
							this.m_normalBorderPointColor, this.m_arrowColor);
						break;
					case ButtonState.Pushed:
						DrawButtonFace(g, rc, this.m_pushedFillColor, this.m_pushedBorderLineColor, 
							this.m_pushedBorderPointColor, this.m_arrowColor);
						break;
					case ButtonState.Disabled:
						DrawButtonFace(g, rc, this.m_disabledFillColor, this.m_disabledBorderLineColor, 
							this.m_disabledBorderPointColor, this.m_disabledArrowColor);
						break;
				}

				base.OnPaint (pe);
			}
			#endregion

			#region Drawing functions

			private void DrawButtonFace(Graphics g, Rectangle rc, 
				Color fillColor, Color borderLineColor, Color borderPointColor, Color arrowColor)
			{
				// Fill button
				using(SolidBrush butFill = new SolidBrush(fillColor))
				{
					using(SolidBrush arrow = new SolidBrush(arrowColor))
					{
						using(Pen borderLine = new Pen(borderLineColor))
						{
							using(Pen borderPoint = new Pen(borderPointColor))
							{
								using(Pen _arrowPen = new Pen(arrowColor, 2))
								{	
									g.FillRectangle(butFill, rc);
									g.DrawRectangle(borderLine, rc);
									// Small rectangles in the point color drawn at the corners of
									// the outline.
									g.DrawRectangle(borderPoint, -1, -1, 1, 1);
									g.DrawRectangle(borderPoint, 0, rc.Bottom, 1, 1);
									g.DrawRectangle(borderPoint, rc.Right, 0, 1, 1);
									g.DrawRectangle(borderPoint, rc.Right, rc.Bottom, 1, 1);
									// The "..." text is drawn in the arrow color, centered
									// horizontally by strFormat.
									g.DrawString("...", this.Font, arrow, this.ClientRectangle, this.strFormat);
								}
							}
						}
					}
				}

			}
			#endregion

			#region Nesting
			private enum ButtonState
			{
				Normal,
				Hover,
				Pushed,
				Disabled,
			}
			#endregion
		}
		#endregion
	}

	#region TzSearchInfo
	/// <summary>
	/// One filter condition: an exact value, or a lower and/or upper bound, or a match on empty.
	/// Filtered is true when any of these is set.
	/// </summary>
	public class TzSearchInfo
	{
		#region Fields
		private object value;
		private object minValue;
		private object maxValue;
		/// <summary>
		/// Changes only the text rendering (an added "="), not the Equals comparison.
		/// </summary>
		private bool m_isEqual = true;
		private bool isDate;
		/// <summary>
		/// Set only for the duration of ToRealString, so GetString skips resolving date jokers.
		/// </summary>
		private bool realValue;
		private bool m_isInvert;
		private bool m_isEmpty;
		#endregion

		#region Constructors

		/// <param name="isEqual">Только для отображения.</param>
		public TzSearchInfo(object value, object minValue, object maxValue, 
			bool isDate, bool isEqual, bool isInvert, bool isEmpty)
		{
			this.isDate = isDate;
			this.value = value;
			this.minValue = minValue;
			this.maxValue = maxValue;
			this.m_isEqual = isEqual;
			this.m_isInvert = isInvert;
			this.m_isEmpty = isEmpty;
		}

		#endregion

		#region Properties
		public object Value
		{
			set
			{
				this.value = value;
			}
			get
			{
				return this.value;
			}
		}

		/// <summary>
		/// Renders with date-joker resolution switched off, then restores the flag.
		/// </summary>
		public string ToRealString()
		{
			string ret = string.Empty;
			this.realValue = true;
			ret = this.ToString();
			this.realValue = false;
			return ret;
		}

		/// <summary>
		/// Callers pass only non-null values. With isDate and a string value, the string is
		/// resolved through the joker manager when it matches; any DateTime is then printed as
		/// day.month.year with two-digit day and month and a four-digit year. Otherwise the value's
		/// ToString is used.
		/// </summary>
		private string GetString(object value)
		{
			if(isDate && value.GetType() == typeof(string) && !realValue)
			{
				DateTime retDate = DateTime.Now;
				if (TzGUIDateJokerManager.GetDate(value.ToString(),out retDate))
				{
					value = retDate;
				}
			}
			if(value.GetType() == typeof(DateTime))
			{
				return ((DateTime)value).ToString("dd.MM.yyyy");
			}
			return value.ToString();
		}

		
		public object MinValue
		{
			set
			{
				this.minValue = value;
			}
			get
			{
				return this.minValue;
			}
		}
		
		public object MaxValue
		{
			set
			{
				this.maxValue = value;
			}
			get
			{
				return this.maxValue;
			}
		}

		public bool IsEqual
		{
			get
			{
				return m_isEqual;
			}
			set
			{
				m_isEqual = value;
			}
		}

		public bool IsInvert
		{
			get
			{
				return m_isInvert;
			}
			set
			{
				m_isInvert = value;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return m_isEmpty;
			}
			set
			{
				m_isEmpty = value;
			}
		}
		
		#endregion
		
		#region Methods
		/// <summary>
		/// Order of precedence: IsEmpty, then the exact value, then lower bound only, then upper
		/// bound only, then both bounds. With isEqual, "=" is prefixed to an exact value or
		/// inserted at index 2 after the " &gt;" or " &lt;" prefix. For example, min 5 alone gives
		/// " &gt;= 5", and value 7 with invert gives "!=7". Two bounds give "1 SEP 9" with no "=".
		/// An empty match gives ="".
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
			if(this.IsEmpty)
			{
				ret = "=\"\"";
			}
			else if(this.value != null)
			{
				ret = GetString(value); 
			}
			else if(this.minValue != null && this.maxValue == null)
			{
				ret = " > " + GetString(minValue);
			}
			else if(this.minValue == null && this.maxValue != null)
			{
				ret = " < " + GetString(maxValue);
			}
			else if(this.minValue != null && this.maxValue != null)
			{
				ret = GetString(this.minValue) + " " + TzTypesSettings.SeparatorFilterFromTo + " " + GetString(this.maxValue);
			}
			if (m_isEqual && ret != string.Empty && !IsEmpty)
			{
				if (value != null)
				{
					ret = ret.Insert(0, "=");
				}
				else if (this.minValue == null || this.maxValue == null)
				{
					ret = ret.Insert(2, "=");			
				}
			}
			if(m_isInvert && ret != string.Empty)
			{
				ret = ret.Insert(0, "!");
			}
			return ret;
		}

		/// <summary>
		/// Value, MinValue and MaxValue are compared with == on object, which compares references,
		/// so two separately boxed 5s are not equal. IsEqual and IsInvert are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null) 
				return false;
			TzSearchInfo compObj = obj as TzSearchInfo;
			if(compObj == null)
				return false;
			
			if(compObj.Value == this.Value && compObj.MaxValue == this.MaxValue &&
				compObj.MinValue == this.MinValue && compObj.IsEmpty == this.IsEmpty)
				return true;
			return false;
		}

		/// <summary>
		/// Clears the value, both bounds and the empty flag; the equal, invert and date flags keep
		/// their settings.
		/// </summary>
		public void Clear()
		{
			this.value = this.minValue = this.maxValue = null;
			this.m_isEmpty = false;
		}

		public bool Filtered
		{
			get
			{
				return  value != null ||
					minValue != null ||
					maxValue != null ||
					m_isEmpty;
			}
		}


		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		
		#endregion
	}
	#endregion

	#region TzGUIDateJokerManager
	public class TzGUIDateJokerManager
	{
		/// <summary>
		/// Both fiscal-year bounds start at the time of type initialization until SetDates replaces
		/// them.
		/// </summary>
		private static TzDateTimeJockerManager manager = new TzDateTimeJockerManager(DateTime.Now, DateTime.Now);

		public static void SetDates(DateTime fyBegin, DateTime fyEnd)
		{
			manager.BeginFYDate = fyBegin;
			manager.EndFYDate = fyEnd;
		}

		/// <summary>
		/// Returns whether the manager recognized the string; retDate is then the resolved date.
		/// </summary>
		public static bool GetDate(string jokerString, out DateTime retDate)
		{
			return manager.GetDate(jokerString, out retDate);
		}
	}
	#endregion
}
