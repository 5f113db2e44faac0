/*
 * A plain data holder derived from cntibp that keeps six private fields, each read and written
 * unchanged through a property carrying an epe attribute with a readable name such as LicenseKey
 * or DateTo. Only the constructor adds logic.
 */
using System;
using Newtonsoft.Json;
using IronSoftware.Licenses.Common.Data;

namespace Iron.BarCode.Extensions
{
    class cntibu : cntibp
    {
        private string licenseKey;
        private string message;
        /// <summary>
        /// Nullable, so a missing start or end stays null rather than falling back to a default
        /// date.
        /// </summary>
        private DateTime? dateFrom;
        private DateTime? dateTo;
        private bool internalBlockList;
        private BlockType blockType;

        public cntibu()
        {
            // The flag starts from cntiik.hvdwhi(0) and is otherwise set only through dxrdkj.
            this.internalBlockList = cntiik.hvdwhi(0) != 0;
        }

        [epe("LicenseKey")]
        public string wtghqb
        {
            get
            {
                return this.licenseKey;
            }
            set
            {
                this.licenseKey = value;
            }
        }

        [epe("Message")]
        public string dxrdkg
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        [epe("DateFrom")]
        public DateTime? dxrdkh
        {
            get
            {
                return this.dateFrom;
            }
            set
            {
                this.dateFrom = value;
            }
        }

        [epe("DateTo")]
        public DateTime? dxrdki
        {
            get
            {
                return this.dateTo;
            }
            set
            {
                this.dateTo = value;
            }
        }

        [epe("InternalBlockList")]
        public bool dxrdkj
        {
            get
            {
                return this.internalBlockList;
            }
            set
            {
                this.internalBlockList = value;
            }
        }

        [epe("BlockType")]
        public BlockType dxrdkk
        {
            get
            {
                return this.blockType;
            }
            set
            {
                this.blockType = value;
            }
        }
    }
}
