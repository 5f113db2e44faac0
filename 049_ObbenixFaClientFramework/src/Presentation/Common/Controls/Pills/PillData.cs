/*
 * Immutable record describing one pill, compared by value over all its fields.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;

/// <summary>
/// Pills default to selectable and enabled.
/// </summary>
public record PillData(string Title, object Tag, string? Subtitle = null, string? Id = null, bool IsSelectable = true, bool IsDisabled = false);
