/*
 * Saves a tenant's reminder texts by filling the legacy net client's input dataset and then
 * calling the legacy save routine. It first reads the tenant's language IDs and reminder fees,
 * using one database manager for both reads. It then writes message, title and flag tables into
 * the input dataset. Messages and titles that do not match a known language, or a level with a
 * fee, are dropped without error.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

internal sealed class SaveReminderTextsCommandHandler(TzNetClient netClient)
    : IRequestHandler<SaveReminderTextsCommand, Unit>
{
    public Task<Unit> Handle(SaveReminderTextsCommand request, CancellationToken cancellationToken)
    {
        var manager = new TzDBManager(netClient, false, null);
        // The cached client's ID limits both lookups to this tenant's languages and fees.
        var client = netClient.sqlHelper.ClientCache.FindClient(request.TenantId);

        manager.Table = TzTable.Language;
        manager.SelFlt = manager.SelFlt.Empty | TzLanguageFilter.ID;
        manager.Criteria.Add(TzLanguageFilter.ClientFiD, TzSQLOperator.EQ, client.ID, true);
        manager.dbSelect(out TzDataTable languages).ThrowExceptionIfError();
        var languageIds = languages.Rows.Select(row => row.ID).ToHashSet();

        manager.Table = TzTable.ReminderFee;
        manager.SelFlt = manager.SelFlt.Empty | TzReminderFeeFilter.ID | TzReminderFeeFilter.DayOrder;
        manager.Criteria.Add(TzReminderFeeFilter.ClientFID, TzSQLOperator.EQ, client.ID, true);
        manager.dbSelect(out TzDataTable fees).ThrowExceptionIfError();
        // Maps each day order to one fee ID. When several fees share a day order, the first row's
        // ID wins, so fees 7 and 9 at level 2 map 2 to 7.
        var reminderFeeIdByLevel = fees.Rows.GroupBy(row => row[TzReminderFeeFilter.DayOrder].IntValue)
            .ToDictionary(group => group.Key, group => group.First().ID);

        // The lookups must run first because the build steps filter against them. All three tables
        // must be in ds_in before SaveMessage is called.
        BuildMessages(netClient.ds_in, request.ReminderTexts.Messages, languageIds, reminderFeeIdByLevel);
        BuildTitles(netClient.ds_in, request.ReminderTexts.Titles, languageIds);
        BuildFlags(netClient.ds_in, request.ReminderTexts);

        OnReminder.SaveMessage(netClient).ThrowExceptionIfError();
        return Task.FromResult(Unit.Value);
    }

    private static void BuildMessages(DataSet dataSet, IReadOnlyList<ReminderMessageDto> messages,
        IReadOnlySet<int> languageIds, IReadOnlyDictionary<int, int> reminderFeeIdByLevel)
    {
        var table = AddTable(dataSet, "ReminderMessage",
            ("languageFID", typeof(int)), ("reminderFeeFID", typeof(int)), ("header", typeof(string)),
            ("body", typeof(string)), ("footer", typeof(string)), ("salutation", typeof(string)));
        // Each stored row holds the fee ID in place of the level number. A message for level 4,
        // where no fee has day order 4, is skipped.
        foreach (var message in messages)
            if (languageIds.Contains(message.LanguageId) && reminderFeeIdByLevel.TryGetValue(message.Level, out var feeId))
                table.Rows.Add(message.LanguageId, feeId, message.Header, message.Body, message.Footer, message.Salutation);
    }

    private static void BuildTitles(DataSet dataSet, IReadOnlyList<ReminderTitleDto> titles, IReadOnlySet<int> languageIds)
    {
        var table = AddTable(dataSet, "ReminderMessageTitle",
            ("languageFID", typeof(int)), ("invoiceNum", typeof(string)), ("invoiceFreeNum", typeof(string)),
            ("invoiceDate", typeof(string)), ("dueDate", typeof(string)), ("text", typeof(string)),
            ("currency", typeof(string)), ("totalAmount", typeof(string)), ("balance", typeof(string)),
            ("currentReminderLevel", typeof(string)), ("customerNum", typeof(string)), ("totalLine", typeof(string)),
            ("paymentConsUntil", typeof(string)), ("reminderFee", typeof(string)));
        // Titles for languages outside this tenant are skipped.
        foreach (var title in titles)
            if (languageIds.Contains(title.LanguageId))
                table.Rows.Add(title.LanguageId, title.InvoiceNum, title.InvoiceFreeNum, title.InvoiceDate, title.DueDate,
                    title.Text, title.Currency, title.TotalAmount, title.Balance, title.CurrentReminderLevel,
                    title.CustomerNum, title.TotalLine, title.PaymentConsUntil, title.ReminderFee);
    }

    /// <summary>
    /// Writes exactly one row holding the two flags.
    /// </summary>
    private static void BuildFlags(DataSet dataSet, SaveReminderTextsDto reminderTexts) =>
        AddTable(dataSet, "IsDefault",
            ("inclAddressInReport", typeof(bool)), ("isLeftPosition", typeof(bool)))
            .Rows.Add(reminderTexts.InclAddressInReport, reminderTexts.IsLeftPosition);

    private static DataTable AddTable(DataSet dataSet, string name, params (string column, Type type)[] columns)
    {
        // Any existing table with this name is removed first. Without this,
        // DataTableCollection.Add would throw on the duplicate name.
        if (dataSet.Tables.Contains(name)) dataSet.Tables.Remove(name);
        var table = dataSet.Tables.Add(name);
        foreach (var (column, type) in columns) table.Columns.Add(column, type);
        return table;
    }
}
