/*
 * Fetches all languages with one LoadLanguageTree query and turns each row of the "Language" table
 * into a Language of id, code and name.
 */
using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class LanguageService : ILanguageService
{
    private readonly ObbenixManager _manager;

    internal LanguageService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<Language>> GetAll(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.LoadLanguageTree);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // ToList reads every row before the response is disposed; a DBNull in any cast column
        // throws InvalidCastException.
        return
            response.DS.Tables["Language"].AsEnumerable()
                .Select(dr => new Language((int)dr["languageID"],
                                           (string)dr["code"],
                                           (string)dr["name"]))
                .ToList();
    }
}
