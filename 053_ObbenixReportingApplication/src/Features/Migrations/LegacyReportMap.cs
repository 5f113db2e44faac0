using System.Reflection;
using System.Text.Json;

namespace Obbenix.Reporting.Application.Features.Migrations;

/// <summary>
/// One mapping between a legacy report and the report seeded by the default
/// dataset.
/// </summary>
public sealed record LegacyReportMapEntry(
	Guid LegacyReportId,
	Guid DefaultReportId,
	int ReportType,
	string LegacySet,
	string LegacyName,
	string Confidence
);

/// <summary>
/// The legacy report map, embedded as the LegacyReportMap.json resource.
/// </summary>
public sealed class LegacyReportMap : ILegacyReportMap
{
	public const string ResourceName = "LegacyReportMap.json";

	private static readonly JsonSerializerOptions SerializerOptions =
		new() { PropertyNameCaseInsensitive = true };

	/// <summary>
	/// Keyed by legacy id; a duplicate LegacyReportId in the data makes ToDictionary throw, so each
	/// legacy report may appear once.
	/// </summary>
	private readonly Dictionary<Guid, Guid> _byLegacyReportId;

	private LegacyReportMap(IReadOnlyList<LegacyReportMapEntry> entries)
	{
		Entries = entries;
		_byLegacyReportId = entries.ToDictionary(
			e => e.LegacyReportId,
			e => e.DefaultReportId
		);
	}

	public IReadOnlyList<LegacyReportMapEntry> Entries { get; }

	/// <summary>
	/// Returns false and an empty Guid for ids not in the map.
	/// </summary>
	public bool TryResolve(Guid legacyReportId, out Guid defaultReportId) =>
		_byLegacyReportId.TryGetValue(legacyReportId, out defaultReportId);

	/// <summary>
	/// Loads the map from the embedded resource.
	/// </summary>
	public static LegacyReportMap Load(Assembly? assembly = null)
	{
		// Defaults to this class's own assembly, where the resource is embedded.
		assembly ??= typeof(LegacyReportMap).Assembly;

		// Matches by suffix because manifest names carry a namespace prefix; the first match wins
		// if several end the same way.
		var resourceName = assembly.GetManifestResourceNames()
			.FirstOrDefault(n => n.EndsWith(ResourceName, StringComparison.Ordinal))
			?? throw new InvalidOperationException(
				$"Embedded resource '{ResourceName}' was not found in {assembly.GetName().Name}.");

		using var stream = assembly.GetManifestResourceStream(resourceName)
			?? throw new InvalidOperationException($"Embedded resource '{resourceName}' could not be opened.");

		return FromJson(stream);
	}

	/// <summary>
	/// Deserializes a map document from a JSON stream (the embedded resource,
	/// or any stream in the same shape).
	/// </summary>
	public static LegacyReportMap FromJson(Stream stream)
	{
		// Property names match case-insensitively, so lowercase JSON keys bind to the record
		// parameters.
		var parsed = JsonSerializer.Deserialize<LegacyReportMapDocument>(stream, SerializerOptions)
			?? throw new InvalidOperationException("The legacy report map document is empty.");

		// A document without "mappings" yields an empty map, where every lookup fails.
		return new LegacyReportMap(parsed.Mappings ?? Array.Empty<LegacyReportMapEntry>());
	}

	// Root shape of LegacyReportMap.json: { "version": ..., "mappings": [ entry, ... ] }.
	private sealed record LegacyReportMapDocument(
		string? Version,
		IReadOnlyList<LegacyReportMapEntry> Mappings
	);
}
