using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using IxtaVik;
using PelvaTor;
using TelbeNix;

/// <summary>The document viewer of 010 (under Xvfb on Linux), fed by a loopback server.</summary>
public class ImageViewerTests
{
    [Fact]
    public void ShowDocumentFetchesTheTransactionsDocumentAndHandsTheImageToTheViewer()
    {
        Guid transaction = Guid.NewGuid();
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string image = Path.Combine(dir, "scan.png");
        using (var bitmap = new Bitmap(40, 30))
            bitmap.Save(image, ImageFormat.Png);
        string zip = TzUtils.ZipFile(image);
        try
        {
            // The legacy server gives a transaction's documents only in a user's session, and a
            // user's login needs the master database (SQL Server), which can't run here: the
            // loopback server stands in.
            using (var server = new ClientManagerTests.LoopbackServer(q =>
            {
                var answer = new TzQuery { Result = TzCommandError.NoError };
                if (q.Cmd == TzCommand.GetTransactionDocumentFile)
                    answer.Attachments.Add(new TzQueryAttachment("documentFile", zip, false, new FileInfo(zip).Length));
                return answer;
            }))
            using (var manager = new TzBaseClientManager(true, false))
            {
                Assert.True(manager.ConnectAndLogin("127.0.0.1:" + server.Port, "anna", "secret", out string message), message);
                // The viewer decodes the pages through WPF (PresentationCore), which Mono does not
                // have: the job ends where the unpacked image reaches the decoder.
                Exception error = Record.Exception(() => TzFormImageViewer.ShowDocument(null, manager, transaction, true));
                Assert.IsType<FileNotFoundException>(error);
                Assert.Contains("PresentationCore", error.Message);

                TzQuery request;
                lock (server.Received)
                    request = server.Received.Single(q => q.Cmd == TzCommand.GetTransactionDocumentFile);
                DataRow row = request.DS.Tables["Transaction"].Rows[0];
                Assert.Equal(transaction, (Guid)row["transactionID"]);
                Assert.Equal(transaction, (Guid)row["invoiceID"]);
            }
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
