/*
 * Declares reading reminder texts and saving them through a separate save DTO; both calls require
 * a token.
 */
namespace Obbenix.Fa.Rest.Client.Services.ReminderTexts;

public interface IReminderTextsService
{
	Task<ReminderTextsDto> Get(CancellationToken cancellationToken);

	Task Save(SaveReminderTextsDto reminderTexts, CancellationToken cancellationToken);
}
