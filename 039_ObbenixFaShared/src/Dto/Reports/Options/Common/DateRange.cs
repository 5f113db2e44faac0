/*
 * Pairs a start date and an end date, without time, as one immutable value.
 */
using System;

namespace Obbenix.Fa.Shared.Dto.Reports.Options.Common;

public record DateRange(DateOnly DateFrom, DateOnly DateUntil);
