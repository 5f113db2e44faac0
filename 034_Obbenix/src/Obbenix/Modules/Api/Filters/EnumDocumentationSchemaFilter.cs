/*
 * A Swashbuckle schema filter that rewrites enum schemas, including nullable enums, as plain
 * 32-bit integers and lists every value with its name in the schema description. Where a
 * DescriptionAttribute text is set on a member, it is added to the name in parentheses.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Obbenix.Modules.Api.Filters;

/// <summary>
/// Documents enum schemas as integers while retaining their names in the description.
/// </summary>
public sealed class EnumDocumentationSchemaFilter : ISchemaFilter
{
    public void Apply(OpenApiSchema schema, SchemaFilterContext context)
    {
        ArgumentNullException.ThrowIfNull(schema);
        ArgumentNullException.ThrowIfNull(context);

        var enumType = Nullable.GetUnderlyingType(context.Type) ?? context.Type;
        if (!enumType.IsEnum)
        {
            return;
        }

        schema.Enum.Clear();
        schema.Type = "integer";
        schema.Format = "int32";
        schema.Description = BuildDescription(enumType, schema.Description);
    }

    private static string BuildDescription(Type enumType, string? existingDescription)
    {
        // Each value becomes one line: a member Open = 1 with Description "In work" gives "1 =
        // Open (In work)". Convert.ToInt64 reads the number whatever the enum's underlying type.
        var entries = Enum.GetValues(enumType)
            .Cast<object>()
            .Select(value => $"{Convert.ToInt64(value)} = {GetEnumDisplayName(enumType, value)}");

        var enumNames = string.Join("\n", entries);
        if (string.IsNullOrWhiteSpace(existingDescription))
        {
            return enumNames;
        }

        // A description already on the schema is kept, with the value list placed below it.
        return existingDescription + "\n" + enumNames;
    }

    private static string GetEnumDisplayName(Type enumType, object value)
    {
        var name = Enum.GetName(enumType, value);
        if (name is null)
        {
            return value.ToString() ?? string.Empty;
        }

        var member = enumType.GetMember(name).FirstOrDefault();
        var description = member?.GetCustomAttribute<DescriptionAttribute>()?.Description;

        return string.IsNullOrWhiteSpace(description)
            ? name
            : $"{name} ({description})";
    }
}
