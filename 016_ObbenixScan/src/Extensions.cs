/*
 * Registers the scan pipeline in a dependency injection container as singletons: the recognizer,
 * the QR-bill and payslip parsers, and one extractor.
 */
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Scan.Extractors;
using Obbenix.Scan.Parsers;

namespace Obbenix.Scan
{
    public static class Extensions
	{
		public static IServiceCollection AddObbenixScan(this IServiceCollection services)
		{
			services.AddSingleton<IRecognizeService, RecognizeService>();
			services.AddSingleton<IQrBillParser, QrBillParser>();
            services.AddSingleton<IPayslipParser, PayslipParser>();
            // RecognizeService throws when no IExtractor is registered, so this registration is
            // required.
            services.AddSingleton<Adapters.IExtractor, QrBillExtractor>();
			return services;
		}
    }
}
