using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.ReminderTexts;

/// <summary>
/// Reads and saves the reminder texts; both share one route and differ by HTTP method.
/// </summary>
public class ReminderTextsService : IReminderTextsService
{
    private readonly RestApiClient _restClient;

    internal ReminderTextsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<ReminderTextsDto> Get(CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<ReminderTextsDto>(ObbenixRoutes.Legacy.Gl.ReminderTexts.Client(), cancellationToken);
    }

    public Task Save(SaveReminderTextsDto reminderTexts, CancellationToken cancellationToken)
    {
        return _restClient.PostAsync(ObbenixRoutes.Legacy.Gl.ReminderTexts.Client(), reminderTexts, cancellationToken);
    }
}
