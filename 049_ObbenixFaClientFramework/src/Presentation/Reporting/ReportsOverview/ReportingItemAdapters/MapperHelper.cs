/*
 * Converts reporting DTOs for reports, report jobs, attachments and mixed favorites into item view
 * models and the tile view models that wrap them. Each list mapper builds tiles through
 * parentModel.CreateViewModel and attaches them with SetParent. It then orders them with favorites
 * first and by title second, and materializes the result with ToList. Because LINQ is deferred,
 * every tile is created and parented only when ToList runs. A null or empty Category always maps
 * to CategoryItem.Empty's Id and Name. MapFavorites dispatches on the ItemType string to three
 * private tile builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters
{
    internal static class MapperHelper
    {
        public static IReadOnlyList<ReportingTileItemBaseViewModel> MapReports(ReportingItemsAdapterBase parentModel, IEnumerable<ReportDto> reports)
        {
            return reports.Select(x =>
            {
                // An empty or null Category gives CategoryItem.Empty's Id and Name. "Sales"
                // becomes a category whose Id and Name are both "Sales".
                var category = new CategoryItem(string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Id : x.Category, string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Name : x.Category);

                // Options receives a new array built from the DTO's Presets, so later changes to
                // it do not touch the enumerable.
                var vm = new ReportItemViewModel(
                    parentModel,
                    x.Id,
                    null,
                    x.Title,
                    x.SubTitle,
                    x.Description,
                    category,
                    x.ReportType,
                    x.IsDefault,
                    false,
                    x.IsFavorite,
                    x.AutoRefresh)
                {
                    Options = x.Presets.ToArray()
                };

                return vm;
            })
            .Select(x =>
            {
                // The tile takes its category from the item view model built above, so both share
                // the same CategoryItem instance.
                var tile = parentModel.CreateViewModel(() => new ReportTileItemViewModel(
                    x,
                    x.Category,
                    x.Title,
                    x.SubTitle,
                    x.Description,
                    x.IsDefault)
                {
                    Image = IconNamesHelper.GetIconNameForReport(x.IsDefault),
                    Favorite = x.IsFavorite
                });

                // SetParent links each tile to the adapter before sorting, while the first
                // enumeration is still under way.
                tile.SetParent(parentModel);
                // Sorting is stable. For example, non-favorite "A", favorite "B" and favorite "A"
                // come out as favorite "A", favorite "B", then "A".
                return tile;
            })
            .OrderByDescending(x => x.Favorite)
            .ThenBy(x => x.Title)
            .ToList();
        }

        public static ReportJobItemViewModel MapReportJob(ReportJobDetailDto x)
        {
            // A throwaway ViewModel exists only to supply LocalizationCode for GetText. The using
            // declaration disposes it when the method returns.
            using var viewModel = new ViewModel();

            return new ReportJobItemViewModel(
                x.Id,
                x.Title.GetText(viewModel.LocalizationCode),
                x.SubTitle.GetText(viewModel.LocalizationCode),
                x.Description.GetText(viewModel.LocalizationCode),
                true);
        }

        public static AttachmentItemViewModel MapAttachment(AttachmentDto x)
        {
            // The category follows the same empty-to-CategoryItem.Empty rule used by every mapper
            // here.
            var category = new CategoryItem(string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Id : x.Category, string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Name : x.Category);

            // A null TemplateId becomes Guid.Empty. IsEmpty is inverted before it is passed. The
            // timestamp is read when mapping runs, not taken from the DTO.
            var vm = new AttachmentItemViewModel(
                x.Id,
                x.Title,
                x.SubTitle,
                x.Description,
                category,
                x.TemplateId ?? Guid.Empty,
                x.FileName,
                0,
                DateTimeOffset.Now,
                string.Empty,
                x.IsFavorite,
                x.IsEmpty == false,
                x.AutoRefresh);

            return vm;
        }

        public static IReadOnlyList<ReportingTileItemBaseViewModel> MapAttachments(ViewModel parentModel, IEnumerable<AttachmentDto> attachments)
        {
            // Each attachment goes through MapAttachment first, so its fixed defaults also apply
            // in list form. The tile Id is the item's Id formatted with the "N" format string.
            return attachments.Select(x => MapAttachment(x))
            .Select(x =>
            {
                var tile = parentModel.CreateViewModel(() => new AttachmentTileItemViewModel
                (
                    x,
                    x.Category,
                    x.Title,
                    x.SubTitle,
                    x.Description,
                    x.IsFavorite)
                {
                    Id = x.Id.ToString("N")
                });
                tile.SetParent(parentModel);
                return tile;
            })
            .OrderByDescending(x => x.Favorite)
            .ThenBy(x => x.Title)
            .ToList();
        }

        /// <summary>
        /// Unlike attachments, IsEmpty is passed here without inversion. The tile is built in the
        /// first Select and parented in the second.
        /// </summary>
        public static IReadOnlyList<ReportingTileItemBaseViewModel> MapReportJobs(ViewModel parentModel, IEnumerable<ReportJobDto> reportJobs)
        {
            return reportJobs.Select(x =>
            {
                var vm = new ReportJobItemViewModel(
                    x.Id,
                    x.Title,
                    x.SubTitle,
                    x.Description,
                    x.IsEmpty)
                {
                    IsFavorite = x.IsFavorite
                };

                var category = new CategoryItem(
                    string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Id : x.Category,
                    string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Name : x.Category);

                // The CategoryItem is built locally and handed to the tile, not taken from the job
                // view model.
                return parentModel.CreateViewModel(() => new ReportJobTileItemViewModel(
                    vm,
                    category,
                    x.Title,
                    x.SubTitle,
                    x.Description)
                {
                    Favorite = x.IsFavorite
                });
            })
            .Select(tile =>
            {
                tile.SetParent(parentModel);
                return tile;
            })
            .OrderByDescending(x => x.Favorite)
            .ThenBy(x => x.Title)
            .ToList();
        }

        /// <summary>
        /// Favorite DTOs of mixed kinds are mapped into one sorted list, using the same ordering as
        /// the other list mappers.
        /// </summary>
        public static IReadOnlyList<ReportingTileItemBaseViewModel> MapFavorites(
            ReportingItemsAdapterBase parentModel,
            IEnumerable<FavoriteItemDto> items)
        {
            return items.Select(x =>
            {
                var category = new CategoryItem(
                    string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Id : x.Category,
                    string.IsNullOrEmpty(x.Category) ? CategoryItem.Empty.Name : x.Category);

                // The match on ItemType is exact and case-sensitive. Any other value throws
                // ArgumentException while ToList enumerates, so the whole call fails and no
                // partial list is returned.
                return x.ItemType switch
                {
                    "Report" => CreateReportTile(parentModel, x, category),
                    "ReportJob" => CreateReportJobTile(parentModel, x, category),
                    "Attachment" => CreateAttachmentTile(parentModel, x, category),
                    _ => throw new ArgumentException($"Unknown favorite item type: {x.ItemType}"),
                };
            })
            .Select(tile =>
            {
                tile.SetParent(parentModel);
                return tile;
            })
            .OrderByDescending(x => x.Favorite)
            .ThenBy(x => x.Title)
            .ToList();
        }

        /// <summary>
        /// Builds the same report item and tile as MapReports, but from a FavoriteItemDto. The
        /// category is passed in directly rather than read back from the item view model.
        /// </summary>
        private static ReportingTileItemBaseViewModel CreateReportTile(
            ReportingItemsAdapterBase parentModel,
            FavoriteItemDto x,
            CategoryItem category)
        {
            var reportVm = new ReportItemViewModel(
                parentModel,
                x.Id,
                null,
                x.Title,
                x.SubTitle,
                x.Description,
                category,
                x.ReportType,
                x.IsDefault,
                false,
                x.IsFavorite,
                x.AutoRefresh)
            {
                Options = x.Presets.ToArray()
            };

            // The icon name depends only on IsDefault, and Favorite mirrors the DTO flag.
            return parentModel.CreateViewModel(() => new ReportTileItemViewModel(
                reportVm,
                category,
                x.Title,
                x.SubTitle,
                x.Description,
                x.IsDefault)
            {
                Image = IconNamesHelper.GetIconNameForReport(x.IsDefault),
                Favorite = x.IsFavorite
            });
        }

        /// <summary>
        /// Only a ViewModel is needed as parent here, because the job item view model takes no
        /// parent argument.
        /// </summary>
        private static ReportingTileItemBaseViewModel CreateReportJobTile(
            ViewModel parentModel,
            FavoriteItemDto x,
            CategoryItem category)
        {
            var jobVm = new ReportJobItemViewModel(
                x.Id,
                x.Title,
                x.SubTitle,
                x.Description,
                x.IsEmpty)
            {
                IsFavorite = x.IsFavorite
            };

            return parentModel.CreateViewModel(() => new ReportJobTileItemViewModel(
                jobVm,
                category,
                x.Title,
                x.SubTitle,
                x.Description)
            {
                Favorite = x.IsFavorite
            });
        }

        /// <summary>
        /// Mirrors MapAttachment, including the Guid.Empty fallback and the inverted IsEmpty. The
        /// last argument is the constant true rather than the DTO's AutoRefresh.
        /// </summary>
        private static ReportingTileItemBaseViewModel CreateAttachmentTile(
            ViewModel parentModel,
            FavoriteItemDto x,
            CategoryItem category)
        {
            var attachVm = new AttachmentItemViewModel(
                x.Id,
                x.Title,
                x.SubTitle,
                x.Description,
                category,
                x.TemplateId ?? Guid.Empty,
                x.FileName,
                0,
                DateTimeOffset.Now,
                string.Empty,
                x.IsFavorite,
                x.IsEmpty == false,
                true);

            // The tile Id uses the same "N" formatting of the item Id as MapAttachments.
            return parentModel.CreateViewModel(() => new AttachmentTileItemViewModel(
                attachVm,
                category,
                x.Title,
                x.SubTitle,
                x.Description,
                x.IsFavorite)
            {
                Id = x.Id.ToString("N")
            });
        }
    }
}
