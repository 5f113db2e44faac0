/*
 * Parses a JSON reply to a file-id request into its ok flag, file id, upload URL and error text.
 * fmmpbt returns null instead of throwing on bad JSON.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    class rnfeqt // FileIoGetNewFileId
    {
        private bool owhegg;
        private string owhegh;
        private string owhegi;
        private string owhegj;
        #region properties

        [JsonProperty("ok")]
        public bool ljlqhn { get => owhegg; set => owhegg = value; }

        [JsonProperty("file_id")]
        public string ljlqho { get => owhegh; set => owhegh = value; }

        [JsonProperty("upload_url")]
        public string ljlqhp { get => owhegi; set => owhegi = value; }

        [JsonProperty("error")]
        public string ljlqhq { get => owhegj; set => owhegj = value; }

        #endregion

        #region methods

        public static rnfeqt fmmpbt(string xrmirj)
        {
            try
            {
                // Any exception returns null, and so does the JSON literal "null". Missing fields
                // stay at false or null.
                return JsonConvert.DeserializeObject<rnfeqt>(xrmirj);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
