using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents the response of a file upload to https://www.file.io/ - under val of /response
    /// </summary>
    class rnfeqr // FileIo
    {
        #region Fields
        /// <summary>
        /// Success flag from the upload reply; false comes with an error text.
        /// </summary>
        private bool tikrin;
        private List<rnfeqs> tikrio;
        private string tikrip;
        #endregion
        #region Properties
        /// <summary>
        /// Indicates whether the upload was successful
        /// </summary>
        [JsonProperty("ok")]
        public bool aigecf { get => tikrin; set => tikrin = value; }

        /// <summary>
        /// A list of Metadata about the uploaded files
        /// </summary>
        [JsonProperty("files")]
        public List<rnfeqs> aigecg { get => tikrio; set => tikrio = value; }

        /// <summary>
        /// Should a problem occur, explains the problem
        /// </summary>
        [JsonProperty("error")]
        public string aigech { get => tikrip; set => tikrip = value; }
        #endregion
        #region methods
        /// <summary>
        /// Method to deserialize a Json response to a FileIO object corresponding to the file.io API specified
        /// </summary>
        public static rnfeqr mfidqc(string xrmirj)
        {
            // Returns null on any parse failure.
            try
            {
                return JsonConvert.DeserializeObject<rnfeqr>(xrmirj);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
