using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using IxtaVik;
using TelbeNix;

namespace JalraRex
{
    /// <summary>
    /// The server's own document archive (the Obbenix DMS): under the instance's archive path each
    /// client has a folder; a document belongs to a transaction, invoice, client or report by
    /// lying in the folder of that owner's id, and documents filed for processing wait in the
    /// client's Pending folder (per fiscal year for the journal, per side for invoices) until they
    /// are linked. Documents travel between server and client zipped, as the "documentFile"
    /// attachment.
    /// </summary>
    internal static class OnTransactionFileManager
    {
        internal const string DocumentAttachment = "documentFile";
        const string Transactions = "Transactions", Invoices = "Invoices", Clients = "Clients", Reports = "Reports", Pending = "Pending";

        #region Folders
        static string Root(TzNetClient TZ_CI) => TZ_CI.Server.Settings.Current.ArchivePath;

        internal static string ClientFolder(string root, string clientName)
        {
            string name = string.Concat((clientName ?? string.Empty).Trim().Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            return Path.Combine(root ?? string.Empty, name);
        }

        static string ClientFolder(TzNetClient TZ_CI) => ClientFolder(Root(TZ_CI), TZ_CI.ClientName);

        static string OwnerFolder(TzNetClient TZ_CI, string kind, Guid ownerID) => Path.Combine(ClientFolder(TZ_CI), kind, ownerID.ToString("N"));

        /// <summary>The folder of the owner's documents, whichever kind of owner the id names; null when it has none.</summary>
        static string FindOwnerFolder(TzNetClient TZ_CI, Guid ownerID) =>
            new[] { Transactions, Invoices, Clients, Reports }.Select(kind => OwnerFolder(TZ_CI, kind, ownerID)).FirstOrDefault(HasFiles);

        static string FiscalYearName(TzNetClient TZ_CI) => TZ_CI.FiscalYearRow?[TzFiscalYearFilter.name].StringTrimValue ?? string.Empty;

        static string PendingFolder(TzNetClient TZ_CI, params string[] parts) => Path.Combine(new[] { ClientFolder(TZ_CI), Pending }.Concat(parts).ToArray());

        static string InvoicePendingFolder(TzNetClient TZ_CI, TzPersonRole personRole) =>
            PendingFolder(TZ_CI, personRole == TzPersonRole.CreditorPerson ? "Payables" : "Receivables");

        static bool HasFiles(string folder) => Directory.Exists(folder) && Directory.EnumerateFiles(folder).Any();

        static void MoveFiles(string from, string to)
        {
            if (!Directory.Exists(from))
                return;
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Move(file, FreeName(Path.Combine(to, Path.GetFileName(file))));
            Directory.Delete(from, true);
        }

        static void CopyFiles(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(Path.Combine(to, Path.GetRelativePath(from, dir)));
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(to, Path.GetRelativePath(from, file)), true);
        }

        /// <summary>The path itself, or with " (n)" before the extension when a file of that name exists.</summary>
        static string FreeName(string path)
        {
            string candidate = path;
            for (int n = 2; File.Exists(candidate); n++)
                candidate = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + $" ({n})" + Path.GetExtension(path));
            return candidate;
        }

        static string ZipToTemp(string folder)
        {
            string zip = TzTypesSettings.GetTempFileFullPath(Guid.NewGuid().ToString("N") + ".zip", true);
            ZipFile.CreateFromDirectory(folder, zip);
            return zip;
        }
        #endregion

        #region Archive root and client folders
        internal static void DeletePath(string root, string clientName)
        {
            string folder = ClientFolder(root, clientName);
            if (!string.IsNullOrWhiteSpace(clientName) && Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>A renamed client keeps its documents: its folder is copied to the new name.</summary>
        internal static void CopyPath(string root, string oldClientName, string newClientName)
        {
            string from = ClientFolder(root, oldClientName);
            if (Directory.Exists(from) && !string.Equals(oldClientName, newClientName, StringComparison.OrdinalIgnoreCase))
                CopyFiles(from, ClientFolder(root, newClientName));
        }

        /// <summary>The whole archive zipped into a temporary file; null when there is nothing to archive.</summary>
        internal static string ArchiveRootFolder(string root) =>
            Directory.Exists(root) && Directory.EnumerateFileSystemEntries(root).Any() ? ZipToTemp(root) : null;

        /// <summary>Puts the documents of a restored backup (unpacked into a folder) into the archive.</summary>
        internal static void UnArchiveRootFolder(string root, string restoredFolder)
        {
            if (Directory.Exists(restoredFolder))
                CopyFiles(restoredFolder, root);
        }

        /// <summary>The client's documents zipped into a temporary file; null when the client has none.</summary>
        internal static string ArchiveClientFolder(TzNetClient TZ_CI, string clientName)
        {
            string folder = ClientFolder(Root(TZ_CI), clientName);
            return Directory.Exists(folder) && Directory.EnumerateFileSystemEntries(folder).Any() ? ZipToTemp(folder) : null;
        }

        /// <summary>Moves the archive to the new path (made absolute and created); the path must not lie inside the old one.</summary>
        internal static TzCommandError ChangeRootPath(TzNetClient TZ_CI, ref string archivePath)
        {
            if (string.IsNullOrWhiteSpace(archivePath))
                return TzCommandError.InvalidArguments;
            string target = Path.GetFullPath(archivePath.Trim());
            string current = string.IsNullOrWhiteSpace(Root(TZ_CI)) ? null : Path.GetFullPath(Root(TZ_CI));
            if (current != null && target.StartsWith(current.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                return TzCommandError.InvalidArguments;
            Directory.CreateDirectory(target);
            if (current != null && Directory.Exists(current) && !string.Equals(current, target, StringComparison.OrdinalIgnoreCase))
                CopyFiles(current, target);
            archivePath = target;
            return TzCommandError.NoError;
        }

        /// <summary>A client name names the client's folder, so it may not be another client's name.</summary>
        internal static TzCommandError CheckClientNameIsUsed(TzNetClient TZ_CI, string clientName, int clientDBID)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Client);
            dbm.Criteria.Add(TzClientFilter.DisplayName, TzSQLOperator.Equal, clientName, true);
            dbm.Criteria.Add(TzClientFilter.clientID, TzSQLOperator.NotEqual, clientDBID, true);
            TzCommandError err = dbm.dbCount(out int count);
            if (err != TzCommandError.NoError)
                return err;
            return count > 0 ? TzCommandError.ClientNameIsNotUnique : TzCommandError.NoError;
        }
        #endregion

        #region Client DMS settings
        /// <summary>Stores a client's DMS manager settings (zipped, in DMSInfo).</summary>
        internal static TzCommandError SetClientSettings(TzNetClient TZ_CI, int clientID, string dmsSettings)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Client);
            dbm.DataRow[TzClientFrnFilter.DMSInfo].Value = TzUtils.Zip(dmsSettings ?? string.Empty);
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzClientFrnFilter.DMSInfo;
            dbm.Criteria.Add(TzClientFilter.clientID, TzSQLOperator.Equal, clientID, true);
            return dbm.dbUpdate();
        }

        /// <summary>The client's document folder and its DMS manager settings.</summary>
        internal static TzCommandError GetClientSettings(TzNetClient TZ_CI, int clientID, out string dmsPath, out string dmsSettings)
        {
            dmsPath = null;
            dmsSettings = null;
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Client);
            dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.clientID | TzClientFilter.DisplayName;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzClientFrnFilter.DMSInfo;
            dbm.Criteria.Add(TzClientFilter.clientID, TzSQLOperator.Equal, clientID, true);
            TzCommandError err = dbm.dbSelect(out TzDataTable clients);
            if (err != TzCommandError.NoError)
                return err;
            if (clients.Rows.Count == 0)
                return TzCommandError.ClientNotFound;
            dmsPath = ClientFolder(Root(TZ_CI), clients.Rows[0][TzClientFilter.DisplayName].StringTrimValue);
            dmsSettings = ConfigHelper.GetDMSSettings(clients.Rows[0][TzClientFrnFilter.DMSInfo].BytesValue);
            return TzCommandError.NoError;
        }

        /// <summary>Whether the caller's client files documents (retValue: its DMS provider types, as flags).</summary>
        internal static TzCommandError CheckDMS(TzNetClient TZ_CI, out int retValue, IDMSFileSettings settings)
        {
            retValue = 0;
            TzCommandError err = GetClientSettings(TZ_CI, TZ_CI.ClientID, out _, out string dmsSettings);
            if (err != TzCommandError.NoError)
                return err;
            DMSManager manager = TZ_CI.GetDMSManager(dmsSettings);
            retValue = (int)manager.GetProviderTypes();
            if (settings != null)
                return manager.FindSettings(settings.ID) != null ? TzCommandError.NoError : TzCommandError.InvalidOperation;
            return retValue == 0 ? TzCommandError.InvalidOperation : TzCommandError.NoError;
        }

        /// <summary>The document manager of a profile; only the server's own archive has one here.</summary>
        internal static TzCommandError GetDocumentManager(TzNetClient TZ_CI, DMSProfileSettings profile, out TzArchiveDocumentManager provider)
        {
            provider = null;
            if (profile == null)
                return TzCommandError.InvalidOperation;
            if (profile.DocumentProviderType != DMSType.Obbenix)
                return TzCommandError.NotSupported;
            provider = new TzArchiveDocumentManager(TZ_CI);
            return TzCommandError.NoError;
        }
        #endregion

        #region Linked documents
        internal static TzCommandError IsLinkedDocumentExists(TzNetClient TZ_CI, Guid transactionID, Guid invoiceID, out bool exists)
        {
            exists = FindOwnerFolder(TZ_CI, transactionID) != null || FindOwnerFolder(TZ_CI, invoiceID) != null;
            return TzCommandError.NoError;
        }

        internal static TzCommandError DeleteLinkedDocument(TzNetClient TZ_CI, Guid transactionID, Guid invoiceID)
        {
            foreach (Guid owner in new[] { transactionID, invoiceID }.Distinct())
            {
                string folder;
                while ((folder = FindOwnerFolder(TZ_CI, owner)) != null)
                    Directory.Delete(folder, true);
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Links the documents of one owner to a transaction; release instead returns them to the
        /// pending documents of the journal, unlinked (the document stays when its owner goes).
        /// </summary>
        internal static TzCommandError LinkTransactionDocument(TzNetClient TZ_CI, Guid documentOwnerID, Guid transactionID, bool release)
        {
            string source = FindOwnerFolder(TZ_CI, documentOwnerID);
            if (source == null)
                return TzCommandError.CmdDocumentNotFound;
            MoveFiles(source, release ? PendingFolder(TZ_CI, "Journal", FiscalYearName(TZ_CI)) : OwnerFolder(TZ_CI, Transactions, transactionID));
            return TzCommandError.NoError;
        }

        /// <summary>A reversal transaction gets a copy of the documents of the transaction it reverses.</summary>
        internal static TzCommandError CloneDocument(TzNetClient TZ_CI, Guid sourceID, Guid targetID)
        {
            string source = FindOwnerFolder(TZ_CI, sourceID);
            if (source != null)
                CopyFiles(source, OwnerFolder(TZ_CI, Transactions, targetID));
            return TzCommandError.NoError;
        }

        /// <summary>The documents of an invoice are named after its number once it has one.</summary>
        internal static TzCommandError UpdateInvoiceDocument(TzNetClient TZ_CI, Guid invoiceID, int invoiceNum)
        {
            string folder = OwnerFolder(TZ_CI, Invoices, invoiceID);
            if (!Directory.Exists(folder) || invoiceNum <= 0)
                return TzCommandError.NoError;
            string stem = invoiceNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
            foreach (string file in Directory.GetFiles(folder).Where(f => Path.GetFileNameWithoutExtension(f) != stem))
                File.Move(file, FreeName(Path.Combine(folder, stem + Path.GetExtension(file))));
            return TzCommandError.NoError;
        }

        /// <summary>UpdateInvoiceDocument for each invoice of the table that goes to the postbox.</summary>
        internal static TzCommandError UpdateInvoiceDocumentIfNeeded(TzNetClient TZ_CI, TzDataTable invoices)
        {
            foreach (TzDataRow invoice in invoices.Rows)
            {
                if (!invoice[TzInvoiceFilter.fidSendPostbox].BooleanValue)
                    continue;
                TzCommandError err = UpdateInvoiceDocument(TZ_CI, invoice.Guid, invoice[TzInvoiceFilter.invoiceNum].IntValue);
                if (err != TzCommandError.NoError)
                    return err;
            }
            return TzCommandError.NoError;
        }
        #endregion

        #region Synchronisation
        /// <summary>
        /// Links pending documents to what they are named after: a journal document named by a
        /// document number goes to that transaction of the fiscal year, an invoice document named
        /// by an invoice number to that invoice.
        /// </summary>
        internal static TzCommandError SyncDocuments(TzNetClient TZ_CI, string clientName, string dmsPath, bool syncPayables, bool syncReceivables, bool syncTransaction, bool onlyCount)
        {
            var sides = new List<(string folder, TzTable table, Enum number, Enum extra, object extraValue, string kind)>();
            if (syncTransaction)
                sides.Add((Path.Combine(dmsPath, Pending, "Journal", FiscalYearName(TZ_CI)), TzTable.Transaction, TzTransactionFilter.DocNum, TzTransactionFilter.FiscalYearFID, TZ_CI.FiscalYearID, Transactions));
            if (syncPayables)
                sides.Add((Path.Combine(dmsPath, Pending, "Payables"), TzTable.Invoice, TzInvoiceFilter.invoiceNum, TzInvoiceFilter.personRoleFID, (int)TzPersonRole.CreditorPerson, Invoices));
            if (syncReceivables)
                sides.Add((Path.Combine(dmsPath, Pending, "Receivables"), TzTable.Invoice, TzInvoiceFilter.invoiceNum, TzInvoiceFilter.personRoleFID, (int)TzPersonRole.DebtorPerson, Invoices));

            foreach (var side in sides.Where(s => Directory.Exists(s.folder)))
            {
                foreach (string file in Directory.GetFiles(side.folder))
                {
                    if (!int.TryParse(Path.GetFileNameWithoutExtension(file), out int number))
                        continue;
                    TzDBManager dbm = new TzDBManager(TZ_CI, side.table);
                    dbm.SelFlt = dbm.SelFlt.Empty | TzTableProvider.Instance[side.table].IDColumn;
                    dbm.Criteria.Add(side.number, TzSQLOperator.Equal, number, true);
                    dbm.Criteria.Add(side.extra, TzSQLOperator.Equal, side.extraValue, true);
                    TzCommandError err = dbm.dbSelect(out TzDataTable owners);
                    if (err != TzCommandError.NoError)
                        return err;
                    if (owners.Rows.Count != 1 || onlyCount)
                        continue;
                    string target = Path.Combine(ClientFolder(dmsPath, string.Empty), side.kind, owners.Rows[0].Guid.ToString("N"));
                    Directory.CreateDirectory(target);
                    File.Move(file, FreeName(Path.Combine(target, Path.GetFileName(file))));
                }
            }
            return TzCommandError.NoError;
        }
        #endregion

        #region Commands
        static Guid RequestGuid(TzNetClient TZ_CI, string table, string column)
        {
            DataTable dt = TZ_CI.ds_in.Tables[table];
            return dt != null && dt.Columns.Contains(column) && dt.Rows.Count > 0 && dt.Rows[0][column] is Guid id ? id : Guid.Empty;
        }

        /// <summary>Unpacks the zipped documents of the request into the folder.</summary>
        static TzCommandError Store(TzNetClient TZ_CI, string folder)
        {
            TzQueryAttachment attachment = TZ_CI.readQuery.Attachments[DocumentAttachment];
            if (attachment == null || !File.Exists(attachment.filePath))
                return TzCommandError.InvalidArguments;
            Directory.CreateDirectory(folder);
            using (ZipArchive zip = ZipFile.OpenRead(attachment.filePath))
                foreach (ZipArchiveEntry entry in zip.Entries.Where(e => e.Name.Length > 0))
                    entry.ExtractToFile(FreeName(Path.Combine(folder, entry.Name)));
            return TzCommandError.NoError;
        }

        /// <summary>Answers with the files zipped as the "documentFile" attachment.</summary>
        static TzCommandError Send(TzNetClient TZ_CI, params string[] files)
        {
            if (files.Length == 0)
                return TzCommandError.CmdDocumentNotFound;
            string zip = TzTypesSettings.GetTempFileFullPath(Guid.NewGuid().ToString("N") + ".zip", true);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                foreach (string file in files)
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
            TZ_CI.sendQuery.Attachments.Add(new TzQueryAttachment(DocumentAttachment, zip) { removable = true });
            return TzCommandError.NoError;
        }

        /// <summary>A "Documents" table listing the files of the folders: owner id, file name, date and size.</summary>
        static TzCommandError List(TzNetClient TZ_CI, IEnumerable<(Guid owner, string folder)> folders)
        {
            DataTable result = new DataTable("Documents");
            result.Columns.Add("ownerID", typeof(Guid));
            result.Columns.Add("fileName", typeof(string));
            result.Columns.Add("modifyDate", typeof(DateTime));
            result.Columns.Add("size", typeof(long));
            foreach (var (owner, folder) in folders.Where(f => Directory.Exists(f.folder)))
                foreach (FileInfo file in new DirectoryInfo(folder).GetFiles().OrderBy(f => f.Name))
                    result.Rows.Add(owner, file.Name, file.LastWriteTime, file.Length);
            TZ_CI.AddOutTable(result);
            return TzCommandError.NoError;
        }

        static IEnumerable<(Guid, string)> OwnersOf(TzNetClient TZ_CI, string table, string column, string kind, string pendingFolder)
        {
            DataTable dt = TZ_CI.ds_in.Tables[table];
            if (dt == null || !dt.Columns.Contains(column) || dt.Rows.Count == 0)
                return new[] { (Guid.Empty, pendingFolder) };
            return dt.Rows.Cast<DataRow>().Where(r => r[column] is Guid).Select(r => ((Guid)r[column], OwnerFolder(TZ_CI, kind, (Guid)r[column])));
        }

        /// <summary>GetDMSConfig: the client's DMS settings and its document folder.</summary>
        internal static TzCommandError GetDMSConfig(TzNetClient TZ_CI)
        {
            TzCommandError err = GetClientSettings(TZ_CI, TZ_CI.ClientID, out string dmsPath, out string dmsSettings);
            if (err != TzCommandError.NoError)
                return err;
            DataTable result = new DataTable("Settings");
            result.Columns.Add("dmsSettings", typeof(string));
            result.Columns.Add("dmsPath", typeof(string));
            result.Rows.Add(dmsSettings ?? string.Empty, dmsPath);
            TZ_CI.AddOutTable(result);
            return TzCommandError.NoError;
        }

        /// <summary>ConnectToDMS: whether the archive folder can be written.</summary>
        internal static TzCommandError ConnectToDMS(TzNetClient TZ_CI)
        {
            try
            {
                string folder = ClientFolder(TZ_CI);
                Directory.CreateDirectory(folder);
                string probe = Path.Combine(folder, "." + Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return TzCommandError.NoError;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                TzServer.LogException("OnTransactionFileManager.ConnectToDMS", ex);
                return TzCommandError.InvalidOperation;
            }
        }

        /// <summary>GetTransactionDocument: the documents of the transaction (or invoice) the request names.</summary>
        internal static TzCommandError GetTransactionDocument(TzNetClient TZ_CI)
        {
            Guid owner = RequestGuid(TZ_CI, "Transaction", "transactionID");
            string folder = FindOwnerFolder(TZ_CI, owner) ?? FindOwnerFolder(TZ_CI, RequestGuid(TZ_CI, "Transaction", "invoiceID"));
            return folder == null ? TzCommandError.CmdDocumentNotFound : Send(TZ_CI, Directory.GetFiles(folder).OrderBy(f => f).ToArray());
        }

        /// <summary>GetDocument: one document ("Document": ownerID, fileName; without owner a pending one).</summary>
        internal static TzCommandError GetDocument(TzNetClient TZ_CI)
        {
            string path = RequestedFile(TZ_CI);
            return path == null ? TzCommandError.CmdDocumentNotFound : Send(TZ_CI, path);
        }

        /// <summary>
        /// GetOfflineXDocumentFile: a report that an automation task printed, which its log entry names
        /// ("FileSettings": fileSettings, the report's serialized file settings, and clientName); it is
        /// found by its file name among the client's report documents.
        /// </summary>
        internal static TzCommandError GetReportDocument(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "FileSettings", 1, "fileSettings", "clientName");
            if (err != TzCommandError.NoError)
                return err;
            DataRow row = TZ_CI.ds_in.Tables["FileSettings"].Rows[0];
            string name = Path.GetFileName(RenvaVex.Settings.Deserialize<IDMSFileSettings>(Convert.ToString(row["fileSettings"]))?.FileName ?? string.Empty);
            if (name.Length == 0)
                return TzCommandError.InvalidArguments;
            string folder = Path.Combine(ClientFolder(Root(TZ_CI), Convert.ToString(row["clientName"])), Reports);
            string path = Directory.Exists(folder)
                ? Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))
                : null;
            return path == null ? TzCommandError.CmdDocumentNotFound : Send(TZ_CI, path);
        }

        /// <summary>DeleteFile: removes one document ("Document": ownerID, fileName).</summary>
        internal static TzCommandError DeleteDocument(TzNetClient TZ_CI)
        {
            string path = RequestedFile(TZ_CI);
            if (path == null)
                return TzCommandError.CmdDocumentNotFound;
            File.Delete(path);
            return TzCommandError.NoError;
        }

        static string RequestedFile(TzNetClient TZ_CI)
        {
            DataTable dt = TZ_CI.ds_in.Tables["Document"];
            if (dt == null || dt.Rows.Count == 0 || !dt.Columns.Contains("fileName"))
                return null;
            string name = Path.GetFileName(Convert.ToString(dt.Rows[0]["fileName"]));
            Guid owner = RequestGuid(TZ_CI, "Document", "ownerID");
            IEnumerable<string> folders = owner == Guid.Empty
                ? Directory.Exists(PendingFolder(TZ_CI)) ? Directory.GetDirectories(PendingFolder(TZ_CI), "*", SearchOption.AllDirectories) : new string[0]
                : new[] { Transactions, Invoices, Clients, Reports }.Select(kind => OwnerFolder(TZ_CI, kind, owner));
            return folders.Select(f => Path.Combine(f, name)).FirstOrDefault(File.Exists);
        }

        /// <summary>LinkTransactionDocument: links the documents of the invoice (or a pending one) the request names to its transaction.</summary>
        internal static TzCommandError LinkTransactionDocument(TzNetClient TZ_CI)
        {
            Guid transactionID = RequestGuid(TZ_CI, "Transaction", "transactionID");
            Guid invoiceID = RequestGuid(TZ_CI, "Transaction", "invoiceID");
            if (transactionID == Guid.Empty)
                return TzCommandError.InvalidArguments;
            if (invoiceID != Guid.Empty && invoiceID != transactionID)
                return LinkTransactionDocument(TZ_CI, invoiceID, transactionID, false);
            string pending = RequestedFile(TZ_CI);
            if (pending == null)
                return TzCommandError.CmdDocumentNotFound;
            string target = OwnerFolder(TZ_CI, Transactions, transactionID);
            Directory.CreateDirectory(target);
            File.Move(pending, FreeName(Path.Combine(target, Path.GetFileName(pending))));
            return TzCommandError.NoError;
        }

        internal static TzCommandError UploadTransactionDocument(TzNetClient TZ_CI)
        {
            Guid owner = RequestGuid(TZ_CI, "Transaction", "transactionID");
            return owner == Guid.Empty ? TzCommandError.InvalidArguments : Store(TZ_CI, OwnerFolder(TZ_CI, Transactions, owner));
        }

        internal static TzCommandError UploadInvoiceDocument(TzNetClient TZ_CI)
        {
            Guid owner = RequestGuid(TZ_CI, "Invoice", "invoiceID");
            return owner == Guid.Empty ? TzCommandError.InvalidArguments : Store(TZ_CI, OwnerFolder(TZ_CI, Invoices, owner));
        }

        /// <summary>LinkClientDocument: files the document of the request with the caller's client.</summary>
        internal static TzCommandError LinkClientDocument(TzNetClient TZ_CI) => Store(TZ_CI, OwnerFolder(TZ_CI, Clients, TZ_CI.ClientGUID));

        /// <summary>LinkInvoiceDocument_Obsolete1: files a printed report ("Report": reportID).</summary>
        internal static TzCommandError LinkReportDocument(TzNetClient TZ_CI)
        {
            Guid owner = RequestGuid(TZ_CI, "Report", "reportID");
            return Store(TZ_CI, OwnerFolder(TZ_CI, Reports, owner == Guid.Empty ? TZ_CI.ClientGUID : owner));
        }

        internal static TzCommandError DeleteTransactionDocument(TzNetClient TZ_CI) =>
            DeleteLinkedDocument(TZ_CI, RequestGuid(TZ_CI, "Transaction", "transactionID"), RequestGuid(TZ_CI, "Transaction", "invoiceID"));

        /// <summary>ImportDocuments: files the documents of the request as pending ("Settings": kind Journal, Payables or Receivables).</summary>
        internal static TzCommandError ImportDocuments(TzNetClient TZ_CI)
        {
            DataTable settings = TZ_CI.ds_in.Tables["Settings"];
            string kind = settings != null && settings.Columns.Contains("kind") && settings.Rows.Count > 0 ? Convert.ToString(settings.Rows[0]["kind"]) : "Journal";
            if (!new[] { "Journal", "Payables", "Receivables" }.Contains(kind))
                return TzCommandError.InvalidArguments;
            return Store(TZ_CI, kind == "Journal" ? PendingFolder(TZ_CI, kind, FiscalYearName(TZ_CI)) : PendingFolder(TZ_CI, kind));
        }

        /// <summary>MigrateDocuments: takes over the documents of the client from another archive folder ("Settings": sourcePath).</summary>
        internal static TzCommandError MigrateDocuments(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "sourcePath");
            if (err != TzCommandError.NoError)
                return err;
            string source = ClientFolder(Convert.ToString(TZ_CI.ds_in.Tables["Settings"].Rows[0]["sourcePath"]), TZ_CI.ClientName);
            if (!Directory.Exists(source))
                return TzCommandError.CmdDocumentNotFound;
            CopyFiles(source, ClientFolder(TZ_CI));
            return TzCommandError.NoError;
        }

        internal static TzCommandError GetTransactionDocuments(TzNetClient TZ_CI) =>
            List(TZ_CI, OwnersOf(TZ_CI, "Transaction", "transactionID", Transactions, PendingFolder(TZ_CI, "Journal", FiscalYearName(TZ_CI))));

        internal static TzCommandError GetInvoiceDocuments(TzNetClient TZ_CI)
        {
            DataTable invoice = TZ_CI.ds_in.Tables["Invoice"];
            TzPersonRole role = invoice != null && invoice.Columns.Contains("personRoleFID") && invoice.Rows.Count > 0 && invoice.Rows[0]["personRoleFID"] is int r
                ? (TzPersonRole)r : TzPersonRole.CreditorPerson;
            return List(TZ_CI, OwnersOf(TZ_CI, "Invoice", "invoiceID", Invoices, InvoicePendingFolder(TZ_CI, role)));
        }

        internal static TzCommandError GetClientDocuments(TzNetClient TZ_CI) =>
            List(TZ_CI, new[] { (TZ_CI.ClientGUID, OwnerFolder(TZ_CI, Clients, TZ_CI.ClientGUID)) });

        /// <summary>ExportDocuments: all documents of the caller's client, zipped.</summary>
        internal static TzCommandError ExportDocuments(TzNetClient TZ_CI)
        {
            string zip = ArchiveClientFolder(TZ_CI, TZ_CI.ClientName);
            if (zip == null)
                return TzCommandError.CmdDocumentNotFound;
            TZ_CI.sendQuery.Attachments.Add(new TzQueryAttachment(DocumentAttachment, zip) { removable = true });
            return TzCommandError.NoError;
        }

        /// <summary>SyncDocuments: links the pending documents of the client the request names, else the caller's client ("Settings": clientName, syncPayables, syncReceivables, syncTransaction).</summary>
        internal static TzCommandError SyncDocuments(TzNetClient TZ_CI)
        {
            DataTable settings = TZ_CI.ds_in.Tables["Settings"];
            bool Flag(string name) => settings == null || !settings.Columns.Contains(name) || settings.Rows.Count == 0 || settings.Rows[0][name] is bool b && b;
            string clientName = settings != null && settings.Columns.Contains("clientName") && settings.Rows.Count > 0 ? Convert.ToString(settings.Rows[0]["clientName"]) : TZ_CI.ClientName;
            return SyncDocuments(TZ_CI, clientName, ClientFolder(Root(TZ_CI), clientName), Flag("syncPayables"), Flag("syncReceivables"), Flag("syncTransaction"), false);
        }

        /// <summary>
        /// GetDMSSettings: checks the login of a DMS profile ("Settings": dmsSettings, the profile)
        /// and answers with its general settings and its DMS's lists ("FileSettings":
        /// fileSettings). Only the server's own archive has a login here (its folder can be
        /// written); it has no lists.
        /// </summary>
        internal static TzCommandError GetDMSSettings(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "dmsSettings");
            if (err != TzCommandError.NoError)
                return err;
            DMSProfileSettings profile = RenvaVex.Settings.Deserialize<DMSProfileSettings>(Convert.ToString(TZ_CI.ds_in.Tables["Settings"].Rows[0]["dmsSettings"]));
            if (profile?.GeneralSettings == null)
                return TzCommandError.InvalidArguments;
            if (profile.DocumentProviderType != DMSType.Obbenix)
                return TzCommandError.NotSupported;
            if ((err = ConnectToDMS(TZ_CI)) != TzCommandError.NoError)
                return err;
            DataTable result = new DataTable("Settings");
            result.Columns.Add("dmsSettings", typeof(string));
            result.Rows.Add(RenvaVex.Settings.Serialize(profile.GeneralSettings));
            TZ_CI.AddOutTable(result);
            DataTable lists = new DataTable("FileSettings");
            lists.Columns.Add("fileSettings", typeof(string));
            TZ_CI.AddOutTable(lists);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// DMS_RunMigration: moves the documents of the client the request names ("Settings":
        /// clientName, sourceManagerSettings, targetMangerSettings; a side without DMS manager
        /// settings is an archive file, "clientDocs") into its storages or into an archive file,
        /// answered as "clientDocs". Only the server's own archive has storages here, and all of
        /// them keep the documents in the client's folder.
        /// </summary>
        internal static TzCommandError RunMigration(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, "Settings", 1, "clientName", "sourceManagerSettings", "targetMangerSettings");
            if (err != TzCommandError.NoError)
                return err;
            DataRow settings = TZ_CI.ds_in.Tables["Settings"].Rows[0];
            string clientName = Convert.ToString(settings["clientName"]);
            string source = Convert.ToString(settings["sourceManagerSettings"]), target = Convert.ToString(settings["targetMangerSettings"]);
            if ((new DMSManager(source).GetProviderTypes() | new DMSManager(target).GetProviderTypes() | DMSType.Obbenix) != DMSType.Obbenix)
                return TzCommandError.NotSupported;
            if (string.IsNullOrEmpty(source))
            {
                TzQueryAttachment attachment = TZ_CI.readQuery.Attachments["clientDocs"];
                if (attachment == null || !File.Exists(attachment.filePath))
                    return TzCommandError.InvalidArguments;
                ZipFile.ExtractToDirectory(attachment.filePath, ClientFolder(Root(TZ_CI), clientName), true);
            }
            if (string.IsNullOrEmpty(target))
            {
                string zip = ArchiveClientFolder(TZ_CI, clientName);
                if (zip == null)
                    return TzCommandError.CmdDocumentNotFound;
                TZ_CI.sendQuery.Attachments.Add(new TzQueryAttachment("clientDocs", zip) { removable = true });
            }
            return TzCommandError.NoError;
        }
        #endregion
    }

    /// <summary>The pending documents of the server's own archive, as the pending-document check reads them.</summary>
    internal sealed class TzArchiveDocumentManager
    {
        private readonly TzNetClient TZ_CI;

        internal TzArchiveDocumentManager(TzNetClient TZ_CI) => this.TZ_CI = TZ_CI;

        string ClientFolder(string clientName) => OnTransactionFileManager.ClientFolder(TZ_CI.Server.Settings.Current.ArchivePath, clientName);

        /// <summary>The invoice documents of the side (by file name and path): pending ones, or all filed ones.</summary>
        internal Dictionary<string, string> GetInvoiceDocuments(TzNetClient netClient, string clientName, TzPersonRole personRole, bool pending) =>
            Files(pending ? Path.Combine(ClientFolder(clientName), "Pending", personRole == TzPersonRole.CreditorPerson ? "Payables" : "Receivables")
                          : Path.Combine(ClientFolder(clientName), "Invoices"));

        /// <summary>The journal documents of the fiscal year: pending ones, or all filed ones.</summary>
        internal Dictionary<string, string> GetTransactionDocuments(TzNetClient netClient, string clientName, string fiscalYearName, bool pending) =>
            Files(pending ? Path.Combine(ClientFolder(clientName), "Pending", "Journal", fiscalYearName ?? string.Empty)
                          : Path.Combine(ClientFolder(clientName), "Transactions"));

        static Dictionary<string, string> Files(string folder) =>
            Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories).GroupBy(Path.GetFileName).ToDictionary(g => g.Key, g => g.First())
                : new Dictionary<string, string>();
    }
}
