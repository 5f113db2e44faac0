/*
 * Loads a tenant's reminder texts through a legacy net client and shapes them into one response.
 * The legacy call fills the client's output dataset with tables of languages, fees, messages,
 * titles and flags. The handler turns the fee day orders into the list of levels. It then builds a
 * complete language-by-level message grid and one title per language, filling in empty entries
 * where nothing is stored.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

internal sealed class GetReminderTextsHandler(INetClientFactory netClientFactory)
    : IRequestHandler<GetReminderTextsQuery, ReminderTextsDto>
{
    public async Task<ReminderTextsDto> Handle(GetReminderTextsQuery request, CancellationToken cancellationToken)
    {
        var client = await netClientFactory.CreateNetClient(request.Id, request.TenantId, cancellationToken);

        // A failed fetch rolls the transaction back and rethrows; a successful one commits before
        // the output tables are read.
        try { OnReminder.GetMessages(client).ThrowExceptionIfError(); }
        catch { client.sqlHelper.DoneSQL(TzCommandError.RollBackTransaction); throw; }
        client.sqlHelper.DoneSQL(TzCommandError.CommitTransaction);

        var languages = Rows(client.ds_out, "Language")
            .Select(row => new ReminderLanguageDto(Int(row, "languageID"), Text(row, "code"), Bool(row, "isDefault")))
            .OrderBy(language => language.LanguageId)
            .ToList();

        // Levels are the distinct fee day orders in ascending order, so fee rows with day orders
        // 2, 1 and 2 give [1, 2].
        var levels = Rows(client.ds_out, "ReminderFee")
            .Select(row => Int(row, "dayorder"))
            .Distinct()
            .OrderBy(level => level)
            .ToList();

        // Keys are (language, level) pairs; ToDictionary throws if two stored rows share a pair.
        // Message parts stay untrimmed, unlike the title fields.
        var storedMessages = Rows(client.ds_out, "ReminderMessage").ToDictionary(
            row => (Int(row, "languageFID"), Int(row, "reminderLevel")),
            row => (Raw(row, "header"), Raw(row, "body"), Raw(row, "footer"), Raw(row, "salutation")));
        var storedTitles = Rows(client.ds_out, "ReminderMessageTitle").ToDictionary(
            row => Int(row, "languageFID"), MapTitle);

        var defaultRow = Rows(client.ds_out, "IsDefault").FirstOrDefault();

        // This yields one message for every language and level pair, so 2 languages and 3 levels
        // give 6 entries. Pairs with no stored row get empty strings.
        var messages = languages.SelectMany(language => levels.Select(level =>
            storedMessages.TryGetValue((language.LanguageId, level), out var message)
                ? new ReminderMessageDto(language.LanguageId, level, message.Item1, message.Item2, message.Item3, message.Item4)
                : new ReminderMessageDto(language.LanguageId, level, "", "", "", ""))).ToList();

        var titles = languages.Select(language =>
            storedTitles.TryGetValue(language.LanguageId, out var title) ? title : EmptyTitle(language.LanguageId)).ToList();

        // Both flags fall back to false when the IsDefault table is missing or empty.
        return new ReminderTextsDto(languages, levels, messages, titles,
            defaultRow is not null && Bool(defaultRow, "inclAddressInReport"),
            defaultRow is not null && Bool(defaultRow, "isLeftPosition"));
    }

    private static ReminderTitleDto MapTitle(DataRow row) => new(
        Int(row, "languageFID"), Text(row, "invoiceNum"), Text(row, "invoiceFreeNum"), Text(row, "invoiceDate"),
        Text(row, "dueDate"), Text(row, "text"), Text(row, "currency"), Text(row, "totalAmount"), Text(row, "balance"),
        Text(row, "currentReminderLevel"), Text(row, "customerNum"), Text(row, "totalLine"), Text(row, "paymentConsUntil"),
        Text(row, "reminderFee"));

    private static ReminderTitleDto EmptyTitle(int languageId) => new(
        languageId, "", "", "", "", "", "", "", "", "", "", "", "", "");

    /// <summary>
    /// A missing table gives an empty sequence, so later steps just produce empty lists.
    /// </summary>
    private static IEnumerable<DataRow> Rows(DataSet dataSet, string tableName) =>
        dataSet.Tables[tableName]?.Rows.Cast<DataRow>() ?? [];
    private static int Int(DataRow row, string column) => Convert.ToInt32(row[column]);
    private static bool Bool(DataRow row, string column) => Convert.ToBoolean(row[column]);

    /// <summary>
    /// Title fields drop trailing whitespace, such as padding on fixed-width text.
    /// </summary>
    private static string Text(DataRow row, string column) =>
        Raw(row, column).TrimEnd();

    /// <summary>
    /// Returns an empty string when the column is absent or the value is not a string, for example
    /// DBNull.
    /// </summary>
    private static string Raw(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] is string text ? text : string.Empty;
}
