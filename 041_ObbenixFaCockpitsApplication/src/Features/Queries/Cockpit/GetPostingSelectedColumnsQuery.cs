/*
 * Answers the posting-columns query for the current user. It reads the user's selected column ids
 * from the cockpit PostingColumn table through Dapper, then pairs each id with a localized
 * caption. If the user has no selected rows, it returns a fixed default set instead: eleven
 * captioned columns, ids 1 to 11, all selected.
 */
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public record GetPostingSelectedColumnsQuery : IQueryRequest<PostingSelectedColumnsDtos>;

/// <summary>
/// Dependencies come through the primary constructor. The localizer gives captions for the current
/// UI culture, and the accessor gives the user id that scopes the query.
/// </summary>
public class GetPostingSelectedColumnsQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    IStringLocalizer<CreatePostingColumns> localizer,
    IExecutionContextAccessor executionContextAccessor)
    : IRequestHandler<GetPostingSelectedColumnsQuery, PostingSelectedColumnsDtos>
{
    public async Task<PostingSelectedColumnsDtos> Handle(GetPostingSelectedColumnsQuery request, CancellationToken cancellationToken)
    {
        // await using disposes the connection when Handle returns, on either return path.
        await using var connection = sqlConnectionFactory.GetOpenConnection();
        // Fetch the currently selected columns for the authenticated user, if any

        var columnsQuery = """
            SELECT NameId,
            IsSelected
            FROM [cockpit].PostingColumn
            WHERE UserId = @userId and IsSelected = 1 ;
            """;

        // Dapper binds the anonymous object's userId property to the @userId placeholder, so the
        // value never enters the SQL text.
        var param = new DynamicParameters(new { userId = executionContextAccessor.UserId });
        var command = new CommandDefinition(columnsQuery, param, cancellationToken: cancellationToken);
        // ToList buffers the rows so that the emptiness check and the projection below use one
        // list. The SQL has no ORDER BY, so rows come in whatever order the database returns.
        var userSelectedColumns = (await connection.QueryAsync<PostingSelectedColumn>(command).ConfigureAwait(false)).ToList();

        // The query reads only rows with IsSelected = 1, so a user whose stored rows are all
        // deselected also gets the default set here.
        if (userSelectedColumns.Any() == false)
        {
            // Return default order when user has not customized columns
            return new PostingSelectedColumnsDtos(CreateDefaultPostingColumns());
        }

        // Each stored id keeps its IsSelected flag, which the WHERE filter makes always true, and
        // gets its caption from AddPostingColumnsName. For example, row (6, true) becomes (6,
        // localized Debit, true).
        var PostingColumnsNames = userSelectedColumns.Select(s => new PostingSelectedColumnsDto(s.NameId, AddPostingColumnsName(s.NameId), s.IsSelected)).ToList();

        return new PostingSelectedColumnsDtos(PostingColumnsNames);
    }

    /// <summary>
    /// Builds a new list on each call. Its ids and keys match switch arms 1 to 11, so a default
    /// column and a stored id get the same caption.
    /// </summary>
    private List<PostingSelectedColumnsDto> CreateDefaultPostingColumns()
    {
        var defaultOrder = new List<PostingSelectedColumnsDto>
            {
                new (1,localizer["DocNumber"].Value, true),
                new (2 ,localizer["DocDate"].Value, true),
                new (3,localizer["DGrp"].Value, true),
                new (4,localizer["Acc"].Value, true),
                new (5,localizer["Text"].Value, true),
                new (6,localizer["Debit"].Value, true),
                new (7,localizer["Credit"].Value, true),
                new (8,localizer["CAcc"].Value, true),
                new (9 ,localizer["VATAmount"].Value, true),
                new (10 ,localizer["Balance"].Value, true),
                new (11 ,localizer["Link"].Value, true)
            };

        return defaultOrder;
    }
    /// <summary>
    /// Maps a column id to the localized caption of its resource key. An id with no arm, such as
    /// 28, gets the fixed text of the discard arm instead of a localized string.
    /// </summary>
    private string AddPostingColumnsName(int NameId)
    {
        return NameId switch
        {
            1 => localizer["DocNumber"].Value,
            2 => localizer["DocDate"].Value,
            5 => localizer["Text"].Value,
            6 => localizer["Debit"].Value,
            7 => localizer["Credit"].Value,
            3 => localizer["DGrp"].Value,
            4 => localizer["Acc"].Value,
            8 => localizer["CAcc"].Value,
            9 => localizer["VATAmount"].Value,
            10 => localizer["Balance"].Value,
            11 => localizer["Link"].Value,
            12 => localizer["BalanceFC"].Value,
            13 => localizer["CCNo"].Value,
            14 => localizer["CreditFC"].Value,
            15 => localizer["Curr"].Value,
            16 => localizer["DebitFC"].Value,
            17 => localizer["ExRate"].Value,
            18 => localizer["FAmount"].Value,
            19 => localizer["Free"].Value,
            20 => localizer["FreeInvNo"].Value,
            22 => localizer["PName"].Value,
            23 => localizer["PartyNo"].Value,
            24 => localizer["Timestamp"].Value,
            25 => localizer["User"].Value,
            26 => localizer["VAT"].Value,
            27 => localizer["VATCode"].Value,

            _ => "Not item found !"
        };
    }

    private PostingSelectedColumnsDto ApplyCustomOrder(PostingSelectedColumn s)
    {
        return new PostingSelectedColumnsDto(s.NameId, AddPostingColumnsName(s.NameId),s.IsSelected);
    }

}
