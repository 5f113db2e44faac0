namespace DrabeRelCode
{
    /// <summary>
    /// An interface collecting together common actions and information used by 1d and 2d barcode symbologies 
    /// </summary>
    public interface IForm
    {
        /// <summary>
        /// The string which the barcode symbology encodes and is decoded by Scanning.
        /// </summary>
        string Value { get; }
        /// <summary>
        /// Returns a System.Drawing.Bitmap.  only supported on Windows OS.
        /// </summary>
        System.Drawing.Bitmap ToBitmap();
        /// <summary>
        /// Returns a System.Drawing.Bitmap.  only supported on Windows OS.
        /// </summary>
        System.Drawing.Bitmap ToBarCodeBitmap();

        /// <summary>
        /// Returns a System.Text.UTF8Encoding encoded string which the barcode symbology encodes.
        /// </summary>
        byte[] BinaryValue { get; }
        /// <summary>
        /// The type of barcode detected.
        /// </summary>
        BarcodeType BarcodeType { get; set; }
        /// <summary>
        /// Returns a System.Drawing.Image.  If an executing OS does not support System.Drawing, the image returned will be the ImageSharp Image; cast this value to "SixLabors.ImageSharp.Image" if necessary.
        /// </summary>
        System.Drawing.Image Image { get; }
        /// <summary>
        /// Saves a barcode or QR to an image file.  File type determined by extension passed.
        /// <para>The file types supported depend on the .NET version and target environment calling the  API.</para>
        /// <para>On Windows, all image formats supported by System.Drawing are supported.</para>
        /// <para>On Linux, MacOS and cloud systems without System.Drawing support PNG, JPEG, GIF and Bitmap are supported.</para>
        /// </summary>
        void SaveAsPng(string path);

        /// <summary>
        /// Saves a barcode or QR to an image file.  File type determined by extension passed.
        /// <para>The file types supported depend on the .NET version and target environment calling the  API.</para>
        /// <para>On Windows, all image formats supported by System.Drawing are supported.</para>
        /// <para>On Linux, MacOS and cloud systems without System.Drawing support PNG, JPEG, GIF and Bitmap are supported.</para>
        /// </summary>
        void SaveAsGif(string path);

        /// <summary>
        /// Saves a barcode or QR to an image file.  File type determined by extension passed.
        /// <para>The file types supported depend on the .NET version and target environment calling the  API.</para>
        /// <para>On Windows, all image formats supported by System.Drawing are supported.</para>
        /// <para>On Linux, MacOS and cloud systems without System.Drawing support PNG, JPEG, GIF and Bitmap are supported.</para>
        /// </summary>
        void SaveAsJpeg(string path);

        /// <summary>
        /// Saves a barcode or QR to an image file.  File type determined by extension passed.
        /// <para>The file types supported depend on the .NET version and target environment calling the  API.</para>
        /// <para>On Windows, all image formats supported by System.Drawing are supported.</para>
        /// <para>On Linux, MacOS and cloud systems without System.Drawing support PNG, JPEG, GIF and Bitmap are supported.</para>
        /// </summary>
        void SaveAsBitmap(string path);

        /// <summary>
        /// Saves a barcode or QR to an image file.  File type determined by extension passed.
        /// <para>The file types supported depend on the .NET version and target environment calling the  API.</para>
        /// <para>On Windows, all image formats supported by System.Drawing are supported.</para>
        /// <para>On Linux, MacOS and cloud systems without System.Drawing support PNG, JPEG, GIF and Bitmap are supported.</para>
        /// </summary>
        void SaveAsTiff(string path);

        /// <summary>
        /// Adds custom text to the bottom of a 1D barcode or QR code image.
        ///Only supported on Windows
        /// </summary>
        /// <param name="footerText">The Footer Text</param>
        /// <returns>The Barcode instance with footer text added</returns>
        Barcode AddBarcodeValueTextBelowBarcode(string footerText);

        /// <summary>
        /// Save takes no path or format, unlike the SaveAs methods, so where and how it writes is
        /// decided by each implementation. Callers that need a specific file name or image type
        /// should use one of the SaveAs methods instead. Those methods pick the format from the
        /// extension and depend on what the platform supports.
        /// </summary>
        void Save();
    }
}
