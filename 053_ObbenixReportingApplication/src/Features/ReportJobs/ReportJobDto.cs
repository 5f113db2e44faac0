using System;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// Provides lightweight metadata about a single report item (title, category, empty and favourite flags).
/// </summary>
public record ReportJobDto(Guid Id, string Title, string SubTitle, string Description, string Category, bool IsEmpty, bool IsFavorite);
