/*
 * Internal VatModuleException whose message names the source and linked posting ids of a reference
 * whose VAT posting is created twice.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Exceptions;

class VatPostingAlreadyCreatedException(VatPostingReference reference)
	: VatModuleException($"A VAT posting for source posting {reference.SourcePostingId.Value} linked to posting {reference.LinkedPostingId.Value} is created twice in one batch.");
