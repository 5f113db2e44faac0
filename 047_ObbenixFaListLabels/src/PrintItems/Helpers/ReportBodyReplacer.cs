/*
 * Rewrites page-number and page-count calls in report body text so the printed numbers are shifted
 * by fixed offsets. GetReplacedOffset wraps the text in an instance and runs RepalceLLMethod once
 * for Page and then once for TotalPages. Each pass stores its result back in m_reportBody, so the
 * second pass works on the output of the first.
 */
using combit.Reporting;
using System.Text.RegularExpressions;

namespace Obbenix.Fa.ListLabels.PrintItems.Helpers;
internal class ReportBodyReplacer
{
    const string ll_methodPrefix = "(?<pageNum>";
    /// <summary>
    /// Together with the prefix, this matches the method name, a dollar sign and empty parentheses
    /// with optional spaces or tabs, such as "Page$()" or "page$ ( )", ignoring case.
    /// </summary>
    const string ll_methodSuffix = @"\$[ \t]*\([ \t]*\))";
    const string ll_pageNumMethod = "Page";
    const string ll_pageCountMethod = "TotalPages";
    const string ll_pageNumMethodReplaceStringPrefix = "Fstr$((val(Page$ ())+val(\"";
    const string ll_pageNumMethodReplaceStringSuffix = "\")) ,\"?&\")";
    const string ll_pageCountMethodReplaceStringPrefix = "Fstr$((val(TotalPages$ ())+val(\"";
    const string ll_pageCountMethodReplaceStringSuffix = "\")) ,\"?&\")";
    private string m_reportBody = string.Empty;
    public ReportBodyReplacer(string reportBody)
    {
        m_reportBody = reportBody;
    }
    public string RepalceLLMethod(string methodName, string replaceString)
    {
        string strPattern = ll_methodPrefix + methodName + ll_methodSuffix;
        var re = new Regex(strPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
        return re.Replace(m_reportBody, replaceString);
    }
    public static string GetReplacedOffset(string reportBody, int pageOffset, int pageCountOffces)
    {
        ReportBodyReplacer rplc = new(reportBody);
        // With pageOffset 3, each Page$() becomes Fstr$((val(Page$ ())+val("3")) ,"?&"), which
        // adds 3 to the numeric page value.
        rplc.m_reportBody = rplc.RepalceLLMethod(ll_pageNumMethod, ll_pageNumMethodReplaceStringPrefix + pageOffset.ToString() + ll_pageNumMethodReplaceStringSuffix);
        rplc.m_reportBody = rplc.RepalceLLMethod(ll_pageCountMethod, ll_pageCountMethodReplaceStringPrefix + pageCountOffces.ToString() + ll_pageCountMethodReplaceStringSuffix);
        return rplc.m_reportBody;
    }
}
