/*
 * Handlers for the update commands, with both turning off config saving for the request.
 * GetVersionList returns a "Versions" table that gets one row only when the setup file's version
 * equals the running file version; otherwise the table is empty. GetSetupFile attaches that setup
 * file, zipped on request, only when the setup version and the requested version both match the
 * running version. A missing setup file gives TZ_ERROR_SERVER_FILE_NOT_FOUND in both handlers.
 */
using System;
using System.Data;
using System.IO;
using IxtaVik;

namespace JalraRex
{
    using static IxtaVik.TzTypesConsts;
    using static IxtaVik.TzTypesSettings;

    internal static class OnUpdate
    {
        internal static TzCommandError GetVersionList(TzNetClient TZ_CI)
        {
            TZ_CI.CanSaveConfigs = false;

            bool is64 = false;
            // is64 is optional; when it is absent or invalid, the 32-bit setup path is used.
            if ((ushort)SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, nameof(TzTable.Version), 1,
                                                        ["is64", "System.Boolean"]) == (ushort)TzCommandError.TZ_NO_ERROR)
            {
                is64 = (bool)TZ_CI.ds_in.Tables[nameof(TzTable.Version)].Rows[0]["is64"];
            }

            DataTable dtVersions = new DataTable("Versions");
            dtVersions.Columns.Add("version", typeof(string));

            string path = GetSetupPath(is64);
            if (path == null || !File.Exists(path))
            {
                return TzCommandError.TZ_ERROR_SERVER_FILE_NOT_FOUND;
            }

            bool res = TzVersionUtils.GetVersion(path, out TzVersion version);

            if (res && (version.Value == new Version(TzUtils.GetFileVersion())))
            {
                DataRow dr = dtVersions.NewRow();
                dr["version"] = version.Value.ToString();
                dtVersions.Rows.Add(dr);
            }

            // The table is output even when it is empty, so the caller can tell there is no
            // matching version.
            TZ_CI.AddOutTable(dtVersions, null, true);
            return TzCommandError.TZ_NO_ERROR;
        }

        internal static TzCommandError GetSetupFile(TzNetClient TZ_CI)
        {
            TZ_CI.CanSaveConfigs = false;

            TzCommandError err = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, nameof(TzTable.Version), 1,
                                                        ["version", "System.String", -1]);
            if (err != TzCommandError.TZ_NO_ERROR)
            {
                return err;
            }

            // Only the directory part of the supplied value is kept, and it must parse as a
            // Version in the comparison below.
            string version = Path.GetDirectoryName(TZ_CI.ds_in.Tables[nameof(TzTable.Version)].Rows[0]["version"].ToString().Trim());

            bool is64 = false;
            if ((ushort)SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, nameof(TzTable.Version), 1,
                                                        ["is64", "System.Boolean"]) == (ushort)TzCommandError.TZ_NO_ERROR)
            {
                is64 = (bool)TZ_CI.ds_in.Tables[nameof(TzTable.Version)].Rows[0]["is64"];
            }

            string path = GetSetupPath(is64);
            if (path == null || !File.Exists(path))
            {
                return TzCommandError.TZ_ERROR_SERVER_FILE_NOT_FOUND;
            }
            TzVersion ver;
            bool res = TzVersionUtils.GetVersion(path, out ver);

            // If any version differs, the call still succeeds but sends no attachment.
            if (res && ((Version)ver == new Version(TzUtils.GetFileVersion()))
                    && (new Version(version) == new Version(TzUtils.GetFileVersion())))
            {
                if ((ushort)SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, nameof(TzTable.Version), 1,
                                                               ["withZip", "System.Boolean"]) == (ushort)TzCommandError.TZ_NO_ERROR
                        && (bool)TZ_CI.ds_in.Tables[nameof(TzTable.Version)].Rows[0]["withZip"])
                {
                    // The zip goes to a temp file, and that attachment is marked removable, unlike
                    // the raw setup file attached below.
                    var tempFile = GetTempFileName(false);
                    TzUtils.ZipFile(1, path, tempFile);

                    var qa = new TzQueryAttachment("updateFile", tempFile, false, 0);
                    qa.removable = true;
                    TZ_CI.sendQuery.Attachments.Add(qa);

                }
                else
                {
                    TZ_CI.sendQuery.Attachments.Add(new TzQueryAttachment("updateFile", path, false, 0));
                }
            }

            return TzCommandError.TZ_NO_ERROR;
        }
    }
}
