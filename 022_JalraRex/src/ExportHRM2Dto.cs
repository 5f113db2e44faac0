using System.Linq;

namespace JalraRex
{
    /// <summary>The HRM2 chart export as the client sets it up: the chart/area pairs to choose from and the choice.</summary>
    public class ExportHRM2Dto
    {
        public ExportHRM2AreaDto[] Areas { get; set; }

        public ExportHRM2SettingsDto Settings { get; set; }
    }

    /// <summary>One account area of one chart of accounts (ID "coa/area").</summary>
    public class ExportHRM2AreaDto
    {
        public string ID { get; set; }
        public int AreaID { get; set; }
        public int CoaID { get; set; }
        public bool BalanceOrNominal { get; set; }
        public bool IsMaster { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The chart/area pairs (ExportHRM2AreaDto.ID) the five HRM2 sections are taken from.</summary>
    public class ExportHRM2SettingsDto
    {
        public string BilanzAreaID { get; set; }
        public string ERAreaID { get; set; }
        public string IRAreaID { get; set; }
        public string AGERAreaID { get; set; }
        public string AGIRAreaID { get; set; }

        /// <summary>Every section names a pair, and no pair serves two sections.</summary>
        public bool IsValid()
        {
            string[] ids = { BilanzAreaID, ERAreaID, IRAreaID, AGERAreaID, AGIRAreaID };
            return ids.All(id => !string.IsNullOrEmpty(id)) && ids.Distinct().Count() == ids.Length;
        }
    }
}
