using Obbenix.Reporting.Application.Domain.Default.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Default;

public class DefaultReports
{
	private ReportVersion _version;
	private Guid _id;

	private DefaultReports() { }


	public static DefaultReports Create()
	{
		return new DefaultReports
		{
			_version = ReportVersion.Of("0.0.0.0"),
			_id = Guid.NewGuid()
		};
	}

	public void UpdateVersion(ReportVersion version)
	{
		_version = version;
	}

	/// <summary>
	/// True only when the given version is strictly newer; an equal version gives false, so the
	/// same bundle is not applied twice.
	/// </summary>
	public bool CanUpdateFrom(ReportVersion version)
	{
		return _version.IsLessThen(version);
	}
}
