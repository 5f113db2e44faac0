using Fusion.Inscribe.Printing.Model;
using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Windows.Forms;

namespace Fusion.Inscribe.Printing.Console
{
    /// <summary>
    /// Shows the print server's status from its web API (WebApiURL) and sends it a new web socket
    /// URL and name.
    /// </summary>
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            RefreshStatus();
        }

        private void RefreshStatus()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // This blocks the UI thread until the reply arrives. Any failure lands in the
                    // catch below: no server, a missing WebApiURL setting or an unreadable reply.
                    WebApiResponse response = client.GetAsync(ConfigurationManager.AppSettings.Get("WebApiURL")).Result.Content.ReadAsAsync<WebApiResponse>().Result;

                    lblStatusValue.Text = response.Status;
                    txtWebSocketUrl.Text = response.WebSocketURL;
                }
            }
            catch (Exception)
            {
                // The text boxes keep whatever they showed before.
                lblStatusValue.Text = "Unavailable";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                WebApiRequest newRequest = new WebApiRequest
                {
                    Config = new Model.Configuration { baseAddress = txtWebSocketUrl.Text, Name = txtName.Text }
                };

                using (var client = new HttpClient())
                {
                    // The reply is read only to wait until the PUT is done; its content is not
                    // used.
                    client.PutAsync<WebApiRequest>(ConfigurationManager.AppSettings.Get("WebApiURL"), newRequest,
                        new JsonMediaTypeFormatter()).Result.Content.ReadAsAsync<WebApiResponse>().Wait();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fusion Inscribe Print Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This runs after a failed save too, so the form shows what the server reports now.
            RefreshStatus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
