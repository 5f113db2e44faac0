// Stand-in for NTwain's DataSource, which no registry serves: a scanner whose pages are the image
// files of one folder (bmp, png, jpg, gif, tif; every frame of a multi-page tif), in file-name order.
// Each page is rendered at the set resolution and pixel type and handed out as a native transfer
// (a bitmap file); with blank-page discard on, a page of one even tone is left out.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using NTwain.Data;

namespace NTwain
{
    public class DataSource
    {
        private static readonly string[] ImageExtensions = { ".bmp", ".png", ".jpg", ".jpeg", ".gif", ".tif", ".tiff" };
        private readonly TwainSession _session;
        private readonly string _folder;

        internal DataSource(TwainSession session, string folder)
        {
            _session = session;
            _folder = folder;
            Name = new DirectoryInfo(folder).Name;
        }

        public string Name { get; }

        public bool IsOpen { get; private set; }

        public Capabilities Capabilities { get; } = new Capabilities();

        public ReturnCode Open()
        {
            if (_session.State != 3)
            {
                return ReturnCode.Failure;
            }
            IsOpen = true;
            _session.CurrentSource = this;
            _session.ChangeState(4);
            return ReturnCode.Success;
        }

        public ReturnCode Close()
        {
            if (_session.State != 4 || !IsOpen)
            {
                return ReturnCode.Failure;
            }
            IsOpen = false;
            _session.CurrentSource = null;
            _session.ChangeState(3);
            return ReturnCode.Success;
        }

        /// <summary>Starts the scan. The pages follow through the session's context, or at once without one.</summary>
        public ReturnCode Enable(SourceEnableMode mode, bool modal, IntPtr windowHandle)
        {
            // mode, modal and windowHandle are ignored, so this stub never shows a dialog, where a
            // real source may show its own under SourceEnableMode.ShowUI.
            if (_session.State != 4 || !IsOpen)
            {
                return ReturnCode.Failure;
            }
            _session.ChangeState(5);
            var context = _session.SynchronizationContext;
            if (context == null)
            {
                TransferPages();
            }
            else
            {
                context.Post(_ => TransferPages(), null);
            }
            return ReturnCode.Success;
        }

        private void TransferPages()
        {
            try
            {
                var files = Directory.GetFiles(_folder)
                    .Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .OrderBy(f => f, StringComparer.Ordinal);
                foreach (var file in files)
                {
                    using (var image = Image.FromFile(file))
                    {
                        var frames = image.FrameDimensionsList.Contains(FrameDimension.Page.Guid) ? image.GetFrameCount(FrameDimension.Page) : 1;
                        for (var frame = 0; frame < frames; frame++)
                        {
                            if (frames > 1)
                            {
                                image.SelectActiveFrame(FrameDimension.Page, frame);
                            }
                            TransferPage(image);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A page that can't be read ends the scan, as a paper jam would; the pages before it stay transferred.
            }
            finally
            {
                _session.ChangeState(4);
                _session.OnSourceDisabled();
            }
        }

        private void TransferPage(Image image)
        {
            _session.ChangeState(6);
            _session.OnTransferReady();
            var page = Render(image, (float)Capabilities.ICapXResolution.Current, (float)Capabilities.ICapYResolution.Current,
                Capabilities.ICapPixelType.Current, Capabilities.ICapAutoDiscardBlankPages.Current == BlankPage.Auto);
            if (page != null)
            {
                _session.ChangeState(7);
                var native = Marshal.AllocHGlobal(page.Length);
                try
                {
                    Marshal.Copy(page, 0, native, page.Length);
                    _session.OnDataTransferred(new DataTransferredEventArgs(native, page.Length));
                }
                finally
                {
                    Marshal.FreeHGlobal(native);
                }
            }
            _session.ChangeState(5);
        }

        /// <summary>The page as a bitmap file at the given resolution and pixel type; null for a discarded blank page.</summary>
        private static byte[] Render(Image image, float dpiX, float dpiY, PixelType pixelType, bool discardBlank)
        {
            var width = Math.Max(1, (int)Math.Round(image.Width * dpiX / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96)));
            var height = Math.Max(1, (int)Math.Round(image.Height * dpiY / (image.VerticalResolution > 0 ? image.VerticalResolution : 96)));
            var luminance = new byte[width * height];
            using (var rgb = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (var graphics = Graphics.FromImage(rgb))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(image, 0, 0, width, height);
                }
                var data = rgb.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, rgb.PixelFormat);
                var bytes = new byte[data.Stride * height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                rgb.UnlockBits(data);
                for (var y = 0; y < height; y++)
                {
                    for (var x = 0; x < width; x++)
                    {
                        var i = y * data.Stride + x * 3;
                        luminance[y * width + x] = (byte)((bytes[i + 2] * 299 + bytes[i + 1] * 587 + bytes[i] * 114) / 1000);
                    }
                }
                if (discardBlank && luminance.Max() - luminance.Min() <= 16)
                {
                    return null;
                }
                if (pixelType == PixelType.RGB)
                {
                    return Save(rgb, dpiX, dpiY);
                }
            }
            using (var page = new Bitmap(width, height, pixelType == PixelType.Gray ? PixelFormat.Format8bppIndexed : PixelFormat.Format1bppIndexed))
            {
                if (pixelType == PixelType.Gray)
                {
                    var palette = page.Palette;
                    for (var i = 0; i < 256; i++)
                    {
                        palette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    page.Palette = palette;
                }
                var data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, page.PixelFormat);
                var bytes = new byte[data.Stride * height];
                for (var y = 0; y < height; y++)
                {
                    for (var x = 0; x < width; x++)
                    {
                        var tone = luminance[y * width + x];
                        if (pixelType == PixelType.Gray)
                        {
                            bytes[y * data.Stride + x] = tone;
                        }
                        else if (tone >= 128)
                        {
                            bytes[y * data.Stride + x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                }
                Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
                page.UnlockBits(data);
                return Save(page, dpiX, dpiY);
            }
        }

        private static byte[] Save(Bitmap page, float dpiX, float dpiY)
        {
            page.SetResolution(dpiX, dpiY);
            using (var stream = new MemoryStream())
            {
                // Saves a whole .bmp file, file header included, whereas a real TWAIN native
                // transfer on Windows hands out a DIB that starts at its BITMAPINFOHEADER.
                page.Save(stream, ImageFormat.Bmp);
                return stream.ToArray();
            }
        }
    }
}
