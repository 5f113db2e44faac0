using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace Obbenix.Reporting.Application.Common.Helpers;

public static class MigrationExportResult
{
    private static readonly JsonSerializerOptions _jsonSettings = new()
    {
        DefaultIgnoreCondition =
#if !PUBLISH
        System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
#else
        System.Text.Json.Serialization.JsonIgnoreCondition.Never,
#endif
        WriteIndented =
#if DEBUG
        true
#else
        false
#endif
    };

    public static IResult ToJsonStream<T>(this T data, CancellationToken token)
    {
        var u8 = JsonSerializer.SerializeToUtf8Bytes(data, _jsonSettings);

        return TypedResults.Stream(_ =>
            _.WriteAsync(u8, 0, u8.Length, token));
    }
}
