///<summary>
///PDF图片过滤器
///</summary>
namespace Iron.BarCode.Extensions
{
    ///<summary>
    ///图片过滤器
    ///</summary>
    internal class cntigc
    {
        ///<summary>
        ///是否排除文本
        ///</summary>
        private bool? vuqone;
        ///<summary>
        ///获取或设置是否排除文本
        ///</summary>
        public bool? dtxtqr
        {
            get { return vuqone; }
            set { vuqone = value; }
        }
        ///<summary>
        ///关闭指定文本
        ///</summary>
        private string vuqonf;
        ///<summary>
        ///获取或设置关闭指定文本
        ///</summary>
        public string dtxtqs
        {
            get { return vuqonf; }
            set { vuqonf = value; }
        }

        ///<summary>
        ///应用过滤器
        ///</summary>
        ///<param name="xwehxb">PDF图片</param>
        internal void uahuve(cntifq xwehxb)
        {
            // Null means leave the image setting as it is, and only an explicit value is applied.
            if (dtxtqr.HasValue)
            {
                xwehxb.fguuhe(dtxtqr.Value);
            }

            // Blank or whitespace text is ignored and not sent as an empty filter.
            if (!string.IsNullOrWhiteSpace(dtxtqs))
            {
                xwehxb.fguuhf(dtxtqs);
            }
        }
    }
}
