using System.Drawing;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;

namespace TelbeNix.UserManagement
{
    /// <summary>
    /// The dialog that creates a user group: its name, description and the existing group whose
    /// rights it starts from. OK hands the new group (userGroupID -1) to the save callback; if that
    /// fails, the dialog stays open.
    /// </summary>
    public class TzUserGroupForm : TzForm
    {
        private readonly Func<TzUserGroupDataRow, TzCommandError> save;
        private TzLabel lbl_Name;
        private TzTextBox tb_Name;
        private TzLabel lbl_Description;
        private TzTextBox tb_Description;
        private TzLabel lbl_Template;
        private ComboBox cb_Template;
        private TzButton btn_Ok;
        private TzButton btn_Cancel;

        public TzUserGroupForm(Func<TzUserGroupDataRow, TzCommandError> save)
        {
            this.save = save;
            InitializeComponent();
        }

        /// <summary>The existing groups, offered as templates; the first is chosen.</summary>
        public void FillData(TzUserGroupDataRow[] groups)
        {
            cb_Template.Items.Clear();
            foreach (TzUserGroupDataRow group in groups)
                cb_Template.Items.Add(group[TzUserGroupFilter.Name].StringTrimValue);
            if (cb_Template.Items.Count > 0)
                cb_Template.SelectedIndex = 0;
        }

        protected override void Localization()
        {
            base.Localization();
            TextID = 284380;
            lbl_Name.TextID = 284376;
            lbl_Description.TextID = 284377;
            btn_Ok.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = 520130;
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            var group = new TzUserGroupDataRow();
            // -1 marks a group that does not exist yet.
            group[TzUserGroupFilter.userGroupID].Value = -1;
            group[TzUserGroupFilter.Name].Value = tb_Name.Text.Trim();
            group[TzUserGroupFilter.description].Value = tb_Description.Text.Trim();
            // With no groups to choose from, the template name is empty.
            group[TzUserGroupFrnFilter.templateGroupName].Value = cb_Template.SelectedItem as string ?? string.Empty;
            // btn_Ok closes the dialog with OK after this handler unless DialogResult is reset to
            // None here.
            if (save(group) != TzCommandError.NoError)
                DialogResult = DialogResult.None;
        }

        private void InitializeComponent()
        {
            lbl_Name = new TzLabel { Name = "lbl_Name", Text = "Name", Location = new Point(12, 15), Size = new Size(100, 20) };
            tb_Name = new TzTextBox { Name = "tb_Name", Location = new Point(120, 12), Size = new Size(220, 20), MaxLength = 20 };
            lbl_Description = new TzLabel { Name = "lbl_Description", Text = "Description", Location = new Point(12, 43), Size = new Size(100, 20) };
            tb_Description = new TzTextBox { Name = "tb_Description", Location = new Point(120, 40), Size = new Size(220, 20), MaxLength = 128 };
            lbl_Template = new TzLabel { Name = "lbl_Template", Text = "Rights of", Location = new Point(12, 71), Size = new Size(100, 20) };
            cb_Template = new ComboBox { Name = "cb_Template", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 68), Size = new Size(220, 21) };
            btn_Ok = new TzButton { Name = "btn_Ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(136, 104), Size = new Size(100, 23) };
            btn_Cancel = new TzButton { Name = "btn_Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(240, 104), Size = new Size(100, 23) };
            btn_Ok.Click += btn_Ok_Click;

            SuspendLayout();
            Controls.AddRange(new Control[] { lbl_Name, tb_Name, lbl_Description, tb_Description, lbl_Template, cb_Template, btn_Ok, btn_Cancel });
            AcceptButton = btn_Ok;
            CancelButton = btn_Cancel;
            ClientSize = new Size(352, 139);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "TzUserGroupForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create User Group";
            ResumeLayout(false);
        }
    }
}
