/*
 * Decodes a report body as UTF-16 text and collects the ids inside each Translate$("…") token,
 * with duplicates removed. For example, a body holding Translate$("a") twice and Translate$("b")
 * once yields a and b. An empty id does not match the pattern.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Obbenix.Reporting.Application.Domain.Reports.Services;
public class BodyLocalizationService
{
    /// <summary>
    /// Reading and writing both use this one encoding, so bytes must have been produced by
    /// StringToBytes or by the same encoding.
    /// </summary>
    public static Encoding _encoding = Encoding.Unicode;

    public static IReadOnlyList<string> GetLocalizationStrings(byte[] data)
    {

        var matches = Regex.Matches(BytesToString(data), REG_EX_PATTERN);
	
        var ids = new List<string>();
        foreach (Match item in matches)
        {
            if (item.Success)
            {
                ids.Add(item.Groups["localizationId"].Value);
            }
        }
	
        return ids.Distinct().ToList();
    }
	
    private const string REG_EX_PATTERN = @"Translate\$\(""(?<localizationId>[^""]+)""\)";
    public static string BytesToString(byte[] data)
    {
        return _encoding.GetString(data);
    }
    public static byte[] StringToBytes(string dataString)
    {
        return _encoding.GetBytes(dataString);
    }

}
