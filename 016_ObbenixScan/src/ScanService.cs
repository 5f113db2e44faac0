/*
 * Exposes scanning as a request and response service over a locally built recognizer. Init checks
 * the license, builds a private container with AddObbenixScan and resolves IRecognizeService. Scan
 * runs the recognizer with a token from a lazily created source and maps the result, serializing
 * the invoice and putting the log in Error. Cancel cancels that source and drops it, so the next
 * Scan gets a fresh one.
 */
using Microsoft.Extensions.DependencyInjection;
using BelviTor;
using Obbenix.Scan.DTO;
using Obbenix.Scan.Services;


namespace Obbenix.Scan
{
	public class ScanService : IScanService, IDisposable
	{
		private IRecognizeService? _service;

		private CancellationTokenSource? _cts;

		private CancellationToken _cancellationToken;

		/// <summary>
		/// With withInit false, _service stays null and the base Scan cannot run.
		/// </summary>
		public ScanService(bool withInit = true)
		{
			if (withInit)
			{
				Init();
			}
		}

		private void Init()
		{
			if (!LicenseHelper.IsLicensed)
			{
				LicenseHelper.CheckLicense();
			}

			var serviceProvider = new ServiceCollection()
				.AddObbenixScan()
				.BuildServiceProvider();

			_service = serviceProvider.GetService<IRecognizeService>();
		}

		public virtual async Task<ScanResponse> Scan(ScanRequest scanRequest)
		{
			if (_cts == null)
			{
				_cts = new();
				_cancellationToken = _cts.Token;
			}
			
			var result = await _service.Recognize(scanRequest.FileName, _cancellationToken);

			return new ScanResponse
			{
				Recognized = result.Recognized,
				InvoiceData = result.Invoice == null ? string.Empty : ObbenixObjectSerializer.Serialize(result.Invoice)!,
				InvoiceType = result.Invoice == null ? string.Empty : result.Invoice.InvoiceType.ToString(),
				Error = result.Log ?? string.Empty
			};
		}

		public void Cancel()
		{
			if (_cts != null)
			{
				_cts.Cancel();
				_cts.Dispose();
				_cts = null;
			}
		}

		public virtual void Dispose()
		{
			Cancel();
		}
    }
}
