global using MediatR;
global using Microsoft.EntityFrameworkCore;
global using Microsoft.EntityFrameworkCore.Metadata.Builders;
global using Amounts = Obbenix.Fa.Shared.Dto.Vat.Amounts;
global using TotalAmounts = Obbenix.Fa.Shared.Dto.Vat.TotalAmounts;
global using SalesTaxSectionDto = Obbenix.Fa.Vats.Contracts.Models.SalesTaxSectionDto;
global using InputTaxSectionDto = Obbenix.Fa.Vats.Contracts.Models.InputTaxSectionDto;
global using AcquisitionTaxSectionDto = Obbenix.Fa.Vats.Contracts.Models.AcquisitionTaxSectionDto;
global using VatControlTotalDto = Obbenix.Fa.Vats.Contracts.Models.VatControlTotalDto;
