/*
 * Converts cockpit report columns between the REST DTO and an editable model. For non-static
 * columns the stored fiscal year is an offset from the year selected by the caller. FromDto adds
 * that year and moves the date range into the resulting year. ToDto(int) subtracts it again.
 * ToDto() and Copy pass values through unchanged. The offset only round-trips when the same
 * selected year is used in both directions.
 */
using System;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;

namespace Obbenix.Fa.Client.Framework.Models.Cockpit
{
    /// <summary>
    /// Model for a custom column in the cockpit report.
    /// </summary>
    public record CustomColumn
    {
        // --- Properties ---

        public Guid Id { get; set; }

        public Guid CockpitId { get; set; }

        public string Title { get; set; }

        public LocalizedString Name { get; set; }

        public ColumnTypes ColumnType { get; set; }

        public bool IsDefault { get; set; }

        public int DisplayOrder { get; set; }

        /// <summary>
        /// For non-static columns built by FromDto this is an absolute year; the DTO stores an
        /// offset instead.
        /// </summary>
        public int? FiscalYear { get; set; }

        /// <summary>
        /// After FromDto on a non-static column, its year equals FiscalYear.
        /// </summary>
        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string Formula { get; set; }

        public int? BudgetId { get; set; }

        public int? CostCenterId { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// When true, FromDto and ToDto(int) leave FiscalYear and the dates exactly as stored.
        /// </summary>
        public bool IsStatic { get; set; }

        public Guid ColumnId { get; set; }

        // --- DTO Conversion ---

        /// <summary>
        /// Creates a <see cref="CustomColumn"/> from a DTO and the currently selected fiscal year.
        /// </summary>
        public static CustomColumn FromDto(CustomColumnDto dto, int selectedFiscalYear)
        {
            var column = new CustomColumn
            {
                Id = dto.Id,
                CockpitId = dto.CockpitId,
                Title = dto.Title,
                Name = LocalizedString.CreateFrom(dto.Name),
                ColumnType = dto.ColumnType,
                IsDefault = dto.IsDefault,
                DisplayOrder = dto.DisplayOrder,
                FiscalYear = dto.FiscalYear,
                DateFrom = dto.FromDate,
                DateTo = dto.ToDate,
                Formula = dto.Formula,
                BudgetId = dto.BudgetId,
                CostCenterId = dto.CostCenterId,
                IsStatic = dto.IsStatic,
                IsSelected = dto.IsSelected,
                ColumnId = dto.ColumnId
            };

            // Business logic: expand relative fiscal year to absolute dates
            if (!dto.IsStatic && dto.FiscalYear != null)
            {
                // Turns the offset into an absolute year. For example, an offset of -1 with a
                // selected year of 2024 gives 2023, and an offset of 0 gives 2024.
                column.FiscalYear = (column.FiscalYear ?? 0) + selectedFiscalYear;

                // Example: a stored 2020-02-29 with fiscal year 2023 becomes 2023-02-28, and a
                // stored 2020-03-15 becomes 2023-03-15.
                if (dto.FromDate != null)
                {
                    // Only month and day are kept from the stored date; the year always comes from
                    // the computed fiscal year. A stored 29 February becomes the last day of February
                    // in the target year, as DateTo does.
                    column.DateFrom = new DateTime(column.FiscalYear.Value, dto.FromDate.Value.Month, Math.Min(dto.FromDate.Value.Day, DateTime.DaysInMonth(column.FiscalYear.Value, dto.FromDate.Value.Month)));
                }

                // Only 29 February can be missing from the target year, since every other month
                // and day exists in every year. All other to-dates keep their month and day.
                if (dto.ToDate != null)
                {
                    if (dto.ToDate.Value.Month == 2 && dto.ToDate.Value.Day == 29)
                    {
                        // Example: 2024-02-29 with fiscal year 2025 gives 2025-02-28; with fiscal
                        // year 2028 it stays 29.
                        column.DateTo = new DateTime(
                            column.FiscalYear.Value,
                            2,
                            DateTime.DaysInMonth(column.FiscalYear.Value, 2));
                    }
                    else
                    {
                        // For example, 31 December in the stored date becomes 31 December of the
                        // computed fiscal year.
                        column.DateTo = new DateTime(
                            column.FiscalYear.Value,
                            dto.ToDate.Value.Month,
                            dto.ToDate.Value.Day);
                    }
                }
            }

            return column;
        }

        /// <summary>
        /// Converts back to a DTO, subtracting the selected fiscal year for relative columns.
        /// </summary>
        public CustomColumnDto ToDto(int selectedFiscalYear)
        {
            // Static columns, and columns without a year, send the year exactly as held.
            int? fiscalYear = FiscalYear;

            if (!IsStatic && FiscalYear != null)
            {
                // Inverse of FromDto: 2023 with a selected year of 2024 gives -1. A different
                // selected year shifts the stored offset.
                fiscalYear = FiscalYear - selectedFiscalYear;
            }

            // DateFrom and DateTo are sent as held, in the absolute year; only the fiscal year is
            // turned back into an offset.
            return new CustomColumnDto(
                Id,
                CockpitId,
                Title,
                Name.ToDto(),
                ColumnType,
                IsDefault,
                DisplayOrder,
                fiscalYear,
                IsStatic,
                DateFrom,
                DateTo,
                Formula,
                BudgetId,
                CostCenterId,
                IsSelected,
                ColumnId);
        }

        /// <summary>
        /// Converts to a DTO without year subtraction (clone operation).
        /// </summary>
        public CustomColumnDto ToDto()
        {
            // For a relative column loaded through FromDto, this sends the absolute year rather
            // than the offset.
            return new CustomColumnDto(
                Id,
                CockpitId,
                Title,
                Name.ToDto(),
                ColumnType,
                IsDefault,
                DisplayOrder,
                FiscalYear,
                IsStatic,
                DateFrom,
                DateTo,
                Formula,
                BudgetId,
                CostCenterId,
                IsSelected,
                ColumnId);
        }

        /// <summary>
        /// Creates a copy of this column.
        /// </summary>
        public CustomColumn Copy()
        {
            // Name is assigned as the same reference, so the copy and the original share one
            // LocalizedString instance.
            return new CustomColumn
            {
                Id = Id,
                CockpitId = CockpitId,
                Title = Title,
                Name = Name,
                ColumnType = ColumnType,
                IsDefault = IsDefault,
                DisplayOrder = DisplayOrder,
                FiscalYear = FiscalYear,
                IsStatic = IsStatic,
                DateFrom = DateFrom,
                DateTo = DateTo,
                Formula = Formula,
                BudgetId = BudgetId,
                CostCenterId = CostCenterId,
                ColumnId = ColumnId
            };
        }
    }
}
