/*
 * Named span given by a starting and an ending DayMonth, with no year.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

using Obbenix.Fa.Shared.Utilities.DateJokers;

public record QuarterRange(string Name, DayMonth DayMonthFrom, DayMonth DayMonthUntil);
