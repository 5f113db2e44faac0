/*
 * Returns the localization JSON string stored under the given key.
 */
namespace Obbenix.Reporting.Application.Domain.Reports.Services;

public interface IJsonLocalizationService {
	string GetLocalizationJson(string key);
}
