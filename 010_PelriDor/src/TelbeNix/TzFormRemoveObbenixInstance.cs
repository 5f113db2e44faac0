using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// Asks before an Obbenix instance is removed, and whether its database and its files go too
    /// (ObbenixInstancesControl reads DeleteDB and DeleteFiles once the dialog closes with OK).
    /// </summary>
    public class TzFormRemoveObbenixInstance : TzForm
    {
        private TzCheckBox chb_DeleteDB;
        private TzCheckBox chb_DeleteFiles;
        private TzButton btn_OK;
        private TzButton btn_Cancel;

        public TzFormRemoveObbenixInstance() : base(false, true)
        {
            InitForm();
        }

        /// <summary>The instance's database is deleted with it.</summary>
        public bool DeleteDB => chb_DeleteDB.Checked;

        /// <summary>The instance's files are deleted with it.</summary>
        public bool DeleteFiles => chb_DeleteFiles.Checked;

        protected override void InitForm()
        {
            base.InitForm();
            chb_DeleteDB = new TzCheckBox { Name = "chb_DeleteDB", Text = "Delete the database", Location = new Point(12, 12), AutoSize = true };
            chb_DeleteFiles = new TzCheckBox { Name = "chb_DeleteFiles", Text = "Delete the files", Location = new Point(12, 38), AutoSize = true };
            btn_OK = new TzButton { Name = "btn_OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(124, 72), Size = new Size(75, 23) };
            btn_Cancel = new TzButton { Name = "btn_Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 72), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { chb_DeleteDB, chb_DeleteFiles, btn_OK, btn_Cancel });
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
            ClientSize = new Size(292, 107);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = TzLocalization.GetEnumText(TzLocTextEnum.RemoveObbenixInstance);
        }

        protected override void Localization()
        {
            base.Localization();
            btn_OK.TextID = TzLocStrings.BTN_OK; // OK
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL; // Cancel
        }
    }
}
