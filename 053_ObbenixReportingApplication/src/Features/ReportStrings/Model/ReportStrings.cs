/*
 * Entity holding one report's labels as a single JSON string keyed by report id; Update replaces
 * Value while Id stays fixed.
 */
namespace Obbenix.Reporting.Application.Features.ReportStrings.Model;

public class ReportStrings
{
  // For ef
  private ReportStrings()
  {
  }

  public Guid Id { get; init; }

  public string Value { get; private set; } = null!;

  public static ReportStrings Create(Guid id, string value)
  {
    return new ReportStrings
    {
      Id = id,
      Value = value
    };
  }

  public void Update(string value)
  {
    Value = value;
  }
}
