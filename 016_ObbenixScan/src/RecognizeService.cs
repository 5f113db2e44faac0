/*
 * Runs all registered extractors on one file at once and returns the first invoice any of them
 * produces. Recognize builds a per-file logger and ScanContext and calls ExtractInvoice under a
 * linked token. It logs cancellation and failures instead of rethrowing them. Afterwards it
 * deletes the temporary files recorded in the context, then returns the collected log with the
 * result and clears the logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Scan.Adapters;
using Obbenix.Scan.DTO;
using Obbenix.Scan.Services;

namespace Obbenix.Scan
{
    public class RecognizeService : IRecognizeService
	{
		private readonly IEnumerable<IExtractor> _extractors;

		/// <summary>
		/// Fails fast when no extractor is registered, since recognition would have nothing to run.
		/// </summary>
		public RecognizeService(IEnumerable<IExtractor> extractors)
		{
			_extractors = extractors ?? throw new ArgumentNullException(nameof(extractors));

			if (_extractors.Count() == 0)
			{
				throw new ArgumentException("There are no extractors");
			}
		}

		public async Task<ScanResult> Recognize(string filePath, CancellationToken cancellationToken)
		{
			IInvoice? invoice = null;

			var logger = LoggerFactory.CreateLogger(filePath);
			var context = new ScanContext(logger, filePath);

			try
			{
				using (var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
				{
					logger.Info("[ScanService] Recognize '" + filePath + "'");

					invoice = await ExtractInvoice(context, cts.Token);
				}
			}
			catch (OperationCanceledException)
			{
				logger.Info("[ScanService] Scaning cancelled");
			}
			catch (Exception ex)
			{
				logger.ErrorException("[ScanService] Exception while scaning file", ex);
			}
			finally
			{
				// Runs after success, cancellation or error, so temporary files are cleaned up on
				// every path.
				await CheckDeleteTempFile(logger, context.TempFiles.ToArray());
			}

			// The log is read before Clear so that ScanResult keeps its text.
			var log = logger.Log;
			logger.Clear();

			return new ScanResult(filePath, invoice, log);
		}

		private async Task<IInvoice?> ExtractInvoice(ScanContext context, CancellationToken cancellationToken)
		{
			var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

			// All extractors start together and share the linked token, so cancelling it stops the
			// rest once one has won.
			var tasks = _extractors.Select(e => e.Extract(context, cts.Token)).ToArray();

			while (tasks.Length > 0)
			{
				var task = await Task.WhenAny(tasks);

				// One cancelled extractor ends the whole search with null instead of waiting for
				// the others.
				if (task.IsCanceled)
				{
					context.Logger.Info("[ScanService] Task cancelled");
					return null;
				}

				// A failing extractor is logged and dropped while the others keep running.
				if (task.IsFaulted)
				{
					context.Logger.ErrorException("[ScanService] Extractor failed", task.Exception);
					tasks = tasks.Where(t => t.Equals(task) == false).ToArray();
					continue;
				}

				var invoice = task.Result;

				if (invoice != null)
				{
					context.Logger.Info("[ScanService] Invoice recognized cancelling other extractors");

					cts.Cancel();

					return invoice;
				}

				// Null means this extractor found nothing; it is dropped and the loop waits for
				// the next one.
				tasks = tasks.Where(t => t.Equals(task) == false).ToArray();
			}

			context.Logger.Info("[ScanService] Nothing is recognized");

			return null;
		}

		private async Task CheckDeleteTempFile(ILogger logger, string[] tempFiles)
		{
			try
			{
				for (int i = 0; i < tempFiles.Length; i++)
				{
					var imagePath = tempFiles[i];
					logger.Info("[ScanService] Delete generated image");

					// Up to three attempts per file, pausing 100 ms after each failed one; a file
					// that still fails is left and the loop moves on.
					for (int j = 0; j < 3; j++)
					{
						if (!TryDeleteFile(logger, imagePath))
						{
							logger.Info($"[ScanService] Deletion of image {imagePath} fails wait {100}ms");
							await Task.Delay(100);
							continue;
						}

						break;
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorException("[ScanService] CheckDeleteTempFile Exception", ex);
			}
		}

		private bool TryDeleteFile(ILogger logger, string imageName)
		{
			try
			{
                // A file that is already gone counts as deleted, so it is not retried.
                if (!System.IO.File.Exists(imageName))
                {
                    return true;
                }

                System.IO.File.Delete(imageName);
				return true;
			}
			catch (Exception ex)
			{
				logger.ErrorException("[ScanService] File was not deleted " + imageName, ex);
				return false;
			}
		}
	}
}
