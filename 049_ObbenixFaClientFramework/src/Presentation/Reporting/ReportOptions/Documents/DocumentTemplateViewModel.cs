/*
 * Keeps a document template's file path, link flag and loaded image in the report options, and
 * derives the displayed FileName from them. Changes to "filePath" and "isLink" feed one stream
 * whose async handlers run one after another. Once the model is activated, a linked path clears
 * the stored image. A local file that exists is read through BitmapService into the "image"
 * option, and any error is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;

using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Documents
{
    public class DocumentTemplateViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.NONE;

        [Reactive] public string FileName { get; set; }

        public IBitmapService? BitmapService { get; set; }

        public DocumentTemplateViewModel()
        {
            // Seeds the options so the getters and HasImage find a string path and an empty byte
            // array before any user input.
            FileName = string.Empty;
            Options["filePath"] = string.Empty;
            Options["image"] = Array.Empty<byte>();

            // Concat subscribes to each deferred FromAsync task only after the previous one
            // completes, so the path and link handlers never overlap and apply in arrival order.
            Options.WhenAnyValue<string>("filePath")
                   .Select(filePath => Observable.FromAsync(() => OnFilePathChanged(filePath)))
                   .Merge(
                        Options.WhenAnyValue<bool>("isLink")
                               .Select(isLink => Observable.FromAsync(() => OnIsLinkChanged(isLink)))
                   )
                   .Concat()
                   .Subscribe()
                   .DisposeWith(_disposables);
        }

        private string FilePath => Options.GetSafeOption<string>("filePath", string.Empty);
        private bool IsLink => Options.GetSafeOption<bool>("isLink", false);

        private static string BuildFileName(string filePath, bool isLink)
        {
            // A link keeps the full path, while a local file shows only its name: a path ending in
            // \docs\a.png with isLink false gives "a.png".
            return (isLink ? filePath : System.IO.Path.GetFileName(filePath)) ?? string.Empty;
        }

        private async Task OnFilePathChanged(string filePath)
        {
            FileName = BuildFileName(filePath, IsLink);
            
            // FileName stays current before activation, but the image is loaded or cleared only
            // once the model is activated.
            if (!IsModelActivated)
                return;

            if (IsLink)
            {
                RemoveImage();
                return;
            }

            // An empty or missing path leaves any previously loaded image in place.
            if (!string.IsNullOrEmpty(filePath) && System.IO.File.Exists(filePath))
            {
                await GetImageFromFile(filePath);
            }
        }

        private async Task OnIsLinkChanged(bool isLink)
        {
            FileName = BuildFileName(FilePath, isLink);
            
            if (!IsModelActivated)
                return;

            // Turning the link on drops the image. Turning it off reloads from the stored path
            // only when no image is present and the file exists.
            if (isLink)
            {
                RemoveImage();
            }
            else if(!HasImage && System.IO.File.Exists(FilePath))
            {
                await GetImageFromFile(FilePath);
            }
        }

        private void RemoveImage()
        {
            if (HasImage)
            {
                Options["image"] = Array.Empty<byte>();
            }
        }

        /// <summary>
        /// An image counts as present only when the option holds a non-empty byte array or a
        /// non-empty string.
        /// </summary>
        private bool HasImage => Options.TryGetOption("image", out object? image) && image switch
        {
            byte[] bytes => bytes.Length > 0,
            string text => text.Length > 0,
            _ => false,
        };
        
        protected override IEnumerable<CommonOption> BuildCommonOptions()
        {
            return base.BuildCommonOptions().Concat([
                SetCommonOption(CommonOption.showHeader, false),
                SetCommonOption(CommonOption.isLink, false),
            ]);
        }

        
        private async Task GetImageFromFile(string filePath)
        {
            try
            {
                ArgumentNullException.ThrowIfNull(BitmapService, nameof(BitmapService));

                // The model is marked uninitialized while the bitmap is read on a worker thread.
                // The finally block calls OnInitializated on success, on failure and on the early
                // return.
                Initialized = false;

                var dochImage = string.IsNullOrEmpty(filePath)
                      ? Array.Empty<byte>()
                      : (await Task.Run(() => BitmapService.GetBitmapFromFile(1716, 2488, filePath)) ?? Array.Empty<byte>());

                // The model may have been disposed during the await, so the result is dropped
                // instead of written into its options.
                if (IsDisposed)
                    return;

                Options["image"] = dochImage;
            }
            catch (Exception ex)
            {
                // A missing BitmapService also ends up here, through the ArgumentNullException
                // thrown above.
                this.GetRequiredService<IMessageBoxService>().ShowError(ex.Message);
            }
            finally
            {
                OnInitializated();
            }
        }
    }
}
