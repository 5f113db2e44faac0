/*
 * Imports the spreadsheet and CSV files found in a configured folder into a money account through
 * the server. Each file goes through three server calls in turn: parse it into postings, preview
 * those postings against the account, then sync the postings that were selected. A file is renamed
 * to a .bak backup only after its sync succeeds, and the next file starts after that. The first
 * server error ends the run and returns that error, so files handled earlier are already backed up
 * and later files stay in the folder. Any exception, including failed folder checks, is reported
 * through AddErrorMessage, and its return value becomes the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

using Obbenix.Core.Messages.Accounting.Synchronization;

using TelbeNix;
using JalraRex;
using IxtaVik;

namespace RenvaVex
{
    public class AccountSynchronizationAction : RemoteAutomationAction
    {
        public override string ActionName => "AccountSynchronization";

        protected override bool InitSQL => true;

        /// <summary>
        /// Returns NoError only when every matching file has been parsed, synced and renamed.
        /// Otherwise it returns the first error code, with its message added to TZ_CI.
        /// </summary>
        public override TzCommandError OnExecute(TzNetClient TZ_CI, IActionSettings settings)
        {
            try
            {
                AccountSynchronizationSettings _settings = settings as AccountSynchronizationSettings;

                // The folder checks throw instead of returning, so the catch below reports them
                // like any other failure.
                if (string.IsNullOrEmpty(_settings.StatementsFolder))
                {
                    throw new Exception("Invalid statements folder");
                }
                if (!Directory.Exists(_settings.StatementsFolder))
                {
                    throw new Exception("Statements folder not found: '" + _settings.StatementsFolder + "'");
                }

                // Find statement files
                List<string> files = Directory.EnumerateFiles(_settings.StatementsFolder)
                    .Where(file => file.ToLower().EndsWith(".xls") || file.ToLower().EndsWith(".xlsx") || file.ToLower().EndsWith(".csv")).ToList();

                // The extension filter above lowercases the whole path, so 'BANK.XLSX' matches
                // while '.xlsm' or '.txt' files are skipped. A folder that is empty, or holds no
                // matching file, counts as a failure.
                if (files.Count == 0)
                {
                    throw new Exception("No files found in statements folder");
                }


                foreach (var filePath in files)
                {
                    // The raw file bytes travel with the query, so the server parses the content
                    // itself. FileName carries the full local path.
                    var parseQuery = new ParseQuery
                    {
                        AccountCode = _settings.AccountCode,
                        FileName = filePath,
                        FileData = ReadAllBytes(filePath, FileAccess.Read, FileShare.ReadWrite)
                    };

                    var parseResult = TZ_CI.Send<ParsingResult>(parseQuery, TZ_CI.ClientGUID, TZ_CI.ClientID, TZ_CI.FiscalYearID, -1);
                    // Each Send reply carries err, message and result. Any err other than NoError
                    // records the message and aborts the whole run with that code.
                    if (parseResult.err != TzCommandError.NoError)
                    {
                        TZ_CI.AddErrorMessage(parseResult.message);
                        return parseResult.err;
                    }

                    // The previewed postings come back as SynchronizationPosting items for the
                    // same account code that was used for parsing.
                    var syncPreviewQuery = new SyncPreviewQuery
                    {
                        MoneyAccountCode = _settings.AccountCode,
                        Postings = parseResult.result.Postings
                    };
                    var getPreviewResult = TZ_CI.Send<IList<SynchronizationPosting>>(syncPreviewQuery, TZ_CI.ClientGUID, TZ_CI.ClientID, TZ_CI.FiscalYearID, -1);
                    if (getPreviewResult.err != TzCommandError.NoError)
                    {
                        TZ_CI.AddErrorMessage(getPreviewResult.message);
                        return getPreviewResult.err;
                    }

                    // Postings that already have a DocNum are dropped unless
                    // OverrideExistTransactions is set. For example, if three postings are
                    // previewed and one has DocNum 12, two are synced by default and all three
                    // with the override. OfType then keeps only items that are ParsedPosting
                    // instances.
                    List<ParsedPosting> postings = getPreviewResult.result
                        .Where(p => !p.DocNum.HasValue || _settings.OverrideExistTransactions).OfType<ParsedPosting>().ToList();

                    // Sync statement
                    var syncStatementQuery = new SyncCommand()
                    {
                        MoneyAccountCode = _settings.AccountCode,
                        IgnoreErrors = true,                        
                        Postings = postings
                    };
                    // The command sets IgnoreErrors to true. Even so, an err other than NoError in
                    // the reply still stops the loop below.
                    var syncResult = TZ_CI.Send<bool>(syncStatementQuery, TZ_CI.ClientGUID, TZ_CI.ClientID, TZ_CI.FiscalYearID, -1);

                    if (syncResult.err != TzCommandError.NoError)
                    {
                        TZ_CI.AddErrorMessage(syncResult.message);
                        return syncResult.err;
                    }

                    // Rename statement file to a backup file in the same folder
                    var file = Path.Combine(Path.GetDirectoryName(filePath), "Statement_" + DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(filePath) + ".bak");

                    // The backup name is 'Statement_' plus a timestamp running from a two-digit
                    // year down to milliseconds, the original extension and '.bak', so 'x.csv'
                    // becomes 'Statement_<stamp>.csv.bak'. Any file already at that name is
                    // deleted first, because File.Move does not overwrite.
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }

                    // The new name ends in '.bak', so the extension filter skips the file and a
                    // later run does not import it again.
                    File.Move(filePath, file);
                }
            }
            catch (Exception ex)
            {
                return TZ_CI.AddErrorMessage(ex.Message);
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Read a file contents properly
        /// </summary>
        /// <param name="filePath">The file path</param>
        /// <param name="fileAccess">The file access mode</param>
        /// <param name="shareMode">The file share mode</param>
        /// <returns>The file contents</returns>
        private byte[] ReadAllBytes(string filePath, FileAccess fileAccess = FileAccess.Read, FileShare shareMode = FileShare.ReadWrite)
        {
            // FileShare.ReadWrite lets the read succeed while another process still has the file
            // open for writing. File.ReadAllBytes shares for reading only and would fail in that
            // case.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, fileAccess, shareMode))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    fileStream.CopyTo(memoryStream);

                    return memoryStream.ToArray();
                }
            }
        }
    }
}
