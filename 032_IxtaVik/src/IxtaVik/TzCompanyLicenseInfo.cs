using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// A company licence as the server lists it (a row of its CompanyLicense table): licence name
    /// and code, company, licensed, used and free users, dates and whether it is active, read by
    /// column name.
    /// </summary>
    public class TzCompanyLicenseInfo : TzDataRow
    {
        public TzCompanyLicenseInfo() : base(new TzDataTable { TableName = "CompanyLicense" }.CaptureBuilder()) { }

        /// <summary>Takes the columns and values of the table's row.</summary>
        public void Import(DataTable table, DataRow row) => Import(row, true);
    }
}
