using PelriDor;


namespace IxtaVik
{

    public partial class TzFormUserProfile
        : TzForm
    {

        private System.Windows.Forms.Panel panelButtons;
        private TzTextBox tb_Name;
        private TzLabel lbl_Name;
        private TzButton btn_OK;
        private TzButton btn_Cancel;
        private TzTextBox tb_OldPassword;
        private TzLabel lbl_Password;
        private TzCheckBox chb_ChangePassword;
        private TzTextBox tb_VerifyNewPassword;
        private TzTextBox tb_newPassword;
        private TzLabel lbl_VerifyNewPassword;
        private TzLabel lbl_newPassword;
        private System.Windows.Forms.TableLayoutPanel tlp_Properties;
        private TzLabel lbl_Login;
        private TzTextBox tb_Login;
        private TzLabel lbl_Country;
        private TzTextBox tb_Country;
        private TzLabel lbl_City;
        private TzTextBox tb_City;
        private TzLabel lbl_Street;
        private TzLabel lbl_ZipCode;
        private TzTextBox tb_Street;
        private TzTextBox tb_ZipCode;
        private TzLabel lbl_BusinessEmail;
        private TzLabel lbl_BusinessEmail2;
        private TzLabel lbl_PrivateEmail;
        private TzLabel lbl_BusinessPhone;
        private TzLabel lbl_MobilePhone;
        private TzTextBox tb_BusinessEmail;
        private TzTextBox tb_BusinessEmail2;
        private TzTextBox tb_PrivateEmail;
        private TzTextBox tb_BusinessPhone;
        private TzTextBox tb_MobilePhone;
        private System.Windows.Forms.TableLayoutPanel tlp_Passwords;

        private PelvaTor.TzBaseClientManager manager;
    }

}
