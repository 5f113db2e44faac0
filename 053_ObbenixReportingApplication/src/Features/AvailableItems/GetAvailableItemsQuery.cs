/*
 * Parameterless query that the controller sends through Module.Send to obtain an
 * AvailableItemsDto.
 */
namespace Obbenix.Reporting.Application.Features.AvailableItems;
using Obbenix.Reporting.Application.Contracts;
public record GetAvailableItemsQuery : QueryBase<AvailableItemsDto>;
