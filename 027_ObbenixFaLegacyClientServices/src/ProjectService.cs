using System.Data;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

/// <summary>Reads the projects of the current client (GetProjectList): the project rows of the CostCenter table.</summary>
internal class ProjectService : IProjectService
{
    private readonly ObbenixManager _manager;

    internal ProjectService(ObbenixManager manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// Any failed response is thrown as an ApplicationException carrying the server's message. Rows
    /// must hold costCenterID, code and name, because those are cast directly and a DBNull there
    /// throws InvalidCastException.
    /// </summary>
    public async Task<IReadOnlyList<Project>> GetAll(CancellationToken cancellationToken)
    {
        using var sendQuery = new TzQuery(this, TzCommand.GetProjectList);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // The defaults given to GetSafeValue are an empty comment, DateTime.MinValue and
        // DateTime.MaxValue, and active. A project without dates therefore spans every date.
        return
            response.DS.Tables["CostCenter"].AsEnumerable()
                .Select(dr => new Project((int)dr["costCenterID"],
                                          (string)dr["code"],
                                          (string)dr["name"],
                                          DataRowHelper.GetSafeValue(dr, "comment", string.Empty),
                                          DataRowHelper.GetSafeValue(dr, "startDate", DateTime.MinValue),
                                          DataRowHelper.GetSafeValue(dr, "endDate", DateTime.MaxValue),
                                          DataRowHelper.GetSafeValue(dr, "isInactive", false)))
                .ToList();
    }
}
