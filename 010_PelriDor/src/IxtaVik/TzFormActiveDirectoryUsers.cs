/*
 * Shows a modal dialog that lists Active Directory person accounts so the user can pick one.
 * ShowDialog first queries the directory and fills the list box with entries sorted by name. The
 * form only opens when the query succeeds and finds at least one user; otherwise a message box is
 * shown and the call returns Cancel. While the form is open, selecting an entry enables OK. After
 * the dialog closes, Login and UserName read the current selection and give an empty string when
 * nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
	/// <summary>
	/// This form is only for public interfaces. 
	/// </summary>
	public class TzFormActiveDirectoryUsers : TzForm
	{
		#region working data

		/// <summary>
		/// AD user information container
		/// </summary>
		private class ADUser : IComparable<ADUser>
		{
			public readonly string Login;
			public readonly string Name;
			public ADUser(string login, string name)
			{
				Login = login;
				Name = name;
			}

			/// <summary>
			/// If the login equals the name, only the login is shown; otherwise the text is "login
			/// (name)", for example "svc1 (Service One)".
			/// </summary>
			public override string ToString()
			{
				if (Login == Name)
					return Login;
				return $"{Login} ({Name})";
			}

			/// <summary>
			/// Orders by Name, not Login, so the list is alphabetical by display name.
			/// </summary>
			public int CompareTo(ADUser other)
			{
				return Name.CompareTo(other.Name);
			}
		}


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		#endregion

		private ListBox lb_Users;
		private Panel panel1;
		private TzButton btn_OK;
		private TzButton btn_Cancel;

		#region constructors

		public TzFormActiveDirectoryUsers()
		{
			InitializeComponent();
			// OK starts disabled and stays in step with the selection through
			// lb_Users_SelectedIndexChanged.
			btn_OK.Enabled = false;
		}
		#endregion
		#region overrides

		/// <summary>
		/// Handles OnLocalized event
		/// </summary>
		protected override void OnLocalized()
		{
			TextID = (int)TzLocalization.LocalMessage.TFN_ADUSERS;

			btn_Cancel.TextID = (int)TzLocalization.LocalMessage.BTN_SYSCANCEL;
			btn_OK.TextID = (int)TzLocalization.LocalMessage.BTN_SYSOK;
			base.OnLocalized();
		}
		#endregion

		#region public interface	

		/// <summary>
		/// Gets user name from Active Directory
		/// </summary>
		public string UserName
		{
			get
			{
				if (lb_Users.SelectedItem == null)
				{
					return string.Empty;
				}
				return ((ADUser)lb_Users.SelectedItem).Name;
			}
		}

		/// <summary>
		/// Gets user login from Active Directory
		/// </summary>
		public string Login
		{
			get
			{
				if (lb_Users.SelectedItem == null)
				{
					return string.Empty;
				}
				return ((ADUser)lb_Users.SelectedItem).Login;
			}
		}

		/// <summary>
		/// Declared with new rather than override, so a call made through a plain Form reference
		/// skips the directory query and the empty-list check.
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// Clearing first means a reused instance never keeps entries from an earlier call.
			lb_Users.Items.Clear();
			List<ADUser> _users = null;

			try
			{
				_users = GetAllADDomainUsers(string.Empty);
			}
			catch (System.Exception e)
			{
				// Any failure in the query is reported here and ends the call as Cancel without
				// showing the form.
				MessageBox.Show(owner, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return DialogResult.Cancel;
			}

			foreach (ADUser _user in _users)
			{
				lb_Users.Items.Add(_user);
			}

			if (lb_Users.Items.Count == 0)
			{
				MessageBox.Show(this, TzLocalization.CreateText((int)TzLocalization.LocalMessage.MSG_NOUSERS, "There is no users in Active Directory"), TzLocalization.CreateText((int)TzLocalization.LocalMessage.TIT_ERRNOUSERS, "There is no users"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				// With no users the form is not shown, and the call ends as Cancel.
				return DialogResult.Cancel;
			}
			return base.ShowDialog(owner);
		}
		#endregion

		#region support for public interface

		/// <summary>
		/// Asks Activ Directory for list of users
		/// </summary>
		private List<ADUser> GetAllADDomainUsers(string domainpath)
		{
			List<ADUser> _users = new List<ADUser>();

			DirectorySearcher searcher = new DirectorySearcher(new DirectoryEntry(domainpath))
			{
				Filter = "(&(objectClass=user)(objectCategory=person))",
				PropertiesToLoad = { "samaccountname", "name" } //possible list of properties to be loaded
			};

			// Only samaccountname and name are loaded for each result; results without
			// samaccountname are skipped below.
			SearchResultCollection mysearchresult = searcher.FindAll();
			if (mysearchresult != null)
			{
				for (int counter = 0; counter < mysearchresult.Count; counter++)
				{
					SearchResult singleresult = mysearchresult[counter];
					if (singleresult.Properties.Contains("samaccountname"))
					{
						_users.Add(new ADUser((string)singleresult.Properties["samaccountname"][0], (string)singleresult.Properties["name"][0]));
					}
				}
			}

			// Uses ADUser.CompareTo, so the order shown in the list box is by display name.
			_users.Sort();

			return _users;
		}
		#endregion

		#region event handling

		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void lb_Users_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which disables OK.
			btn_OK.Enabled = lb_Users.SelectedIndex >= 0;
		}

		private void lb_Users_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The OK button's enabled state doubles as the "something is selected" check, so
			// double-clicking empty space does nothing.
			if (btn_OK.Enabled)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		#endregion

		#region  designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lb_Users = new System.Windows.Forms.ListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btn_OK = new PelriDor.TzButton();
			this.btn_Cancel = new PelriDor.TzButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lb_Users
			// 
			this.lb_Users.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lb_Users.FormattingEnabled = true;
			this.lb_Users.Location = new System.Drawing.Point(4, 4);
			this.lb_Users.Name = "lb_Users";
			this.lb_Users.Size = new System.Drawing.Size(456, 240);
			this.lb_Users.TabIndex = 0;
			this.lb_Users.SelectedIndexChanged += new System.EventHandler(this.lb_Users_SelectedIndexChanged);
			this.lb_Users.MouseDoubleClick += new MouseEventHandler(this.lb_Users_MouseDoubleClick);
			// 
			// panel1
			//
			this.panel1.Controls.Add(this.btn_OK);
			this.panel1.Controls.Add(this.btn_Cancel);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(4, 244);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(456, 37);
			this.panel1.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
			this.btn_OK.Location = new System.Drawing.Point(239, 6);	
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(100, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			this.btn_OK.TextID = 0;
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = false;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);	
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = AnchorStyles.Bottom;
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(344, 6);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(100, 23);
			this.btn_Cancel.TabIndex = 0;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// TzFormActiveDirectoryUsers
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(464, 281);
			this.Controls.Add(this.lb_Users);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new Size(480, 320);
			this.Name = "TzFormActiveDirectoryUsers";
			this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Active Directory Users";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
