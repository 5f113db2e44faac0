/*
 * Describes a logo image to place in a QR code, together with its target width, height and corner
 * radius. Each constructor loads the image from a bitmap, stream, byte array, file path or URI.
 * Overloads taking one size copy it into both dimensions unchanged. Overloads taking width and
 * height pass through ConfigureSize, which must run after Logo is set because it reads the image's
 * own dimensions. Logo is excluded from JSON, so serialized output keeps only the numeric
 * settings.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using IronSoftware.Drawing;

namespace DrabeRelCode;

public class QRCodeLogo
{
    /// <summary>
    ///  Logo width in QR code image.
    /// </summary>
    public int LogoWidth { get; set; }

    /// <summary>
    /// Logo height in QR code image.  
    /// </summary>
    public int LogoHeight { get; set; }

    /// <summary>
    /// Logo corner radius in QR code image.  
    /// </summary>
    public float RoundedCornerRadius { get; set; }

    /// <summary>
    /// Logo image in QR code image.
    /// </summary>
    [JsonIgnore]
    public AnyBitmap Logo { get; set; }

    /// <summary>
    /// Leaves Logo null and every size zero; because Logo is JsonIgnore'd, an instance rebuilt from
    /// JSON also has no image until Logo is assigned.
    /// </summary>
    public QRCodeLogo()
    { }

    /// <summary>
    /// A size of 0 is stored as is; the single-size overloads never derive a dimension from the
    /// image's aspect ratio.
    /// </summary>
    public QRCodeLogo(
        AnyBitmap logoImage,
        int size = 0,
        float roundedCornerRadius = 0)
    {
        // Stores a clone rather than the caller's bitmap instance.
        Logo = logoImage.Clone();
        LogoWidth = size;
        LogoHeight = size;
        RoundedCornerRadius = roundedCornerRadius;
    }

    public QRCodeLogo(
        AnyBitmap logoImage,
        int width,
        int height,
        float roundedCornerRadius = 0)
    {
        Logo = logoImage.Clone();
        RoundedCornerRadius = roundedCornerRadius;
        ConfigureSize(width, height);
    }

    public QRCodeLogo(
        Stream stream,
        int size = 0,
        float roundedCornerRadius = 0)
    {
        Logo = AnyBitmap.FromStream(stream);
        LogoWidth = size;
        LogoHeight = size;
        RoundedCornerRadius = roundedCornerRadius;
    }

    public QRCodeLogo(
        Stream stream,
        int width,
        int height,
        float roundedCornerRadius = 0)
    {
        Logo = AnyBitmap.FromStream(stream);
        RoundedCornerRadius = roundedCornerRadius;
        ConfigureSize(width, height);

    }

    public QRCodeLogo(
        byte[] bytes,
        int size,
        float roundedCornerRadius = 0)
    {
        Logo = AnyBitmap.FromBytes(bytes);
        LogoWidth = size;
        LogoHeight = size;
        RoundedCornerRadius = roundedCornerRadius;
    }

    public QRCodeLogo(
        byte[] bytes,
        int width,
        int height,
        float roundedCornerRadius = 0)
    {
        Logo = AnyBitmap.FromBytes(bytes);
        RoundedCornerRadius = roundedCornerRadius;
        ConfigureSize(width, height);
    }

    public QRCodeLogo(
        string filepath,
        int size = 0,
        float roundedCornerRadius = 0)
    {
        Logo = AnyBitmap.FromFile(filepath);
        LogoWidth = size;
        LogoHeight = size;
        RoundedCornerRadius = roundedCornerRadius;
    }

    public QRCodeLogo(
        string filepath,
        int width,
        int height,
        float roundedCornerRadius = 0)
    {
        Logo = AnyBitmap.FromFile(filepath);
        RoundedCornerRadius = roundedCornerRadius;
        ConfigureSize(width, height);
    }

    public QRCodeLogo(
        Uri URI,
        int size = 0,
        float roundedCornerRadius = 0)
    {
        Logo = new AnyBitmap(URI);
        LogoWidth = size;
        LogoHeight = size;
        RoundedCornerRadius = roundedCornerRadius;
    }

    public QRCodeLogo(
        Uri URI,
        int width,
        int height,
        float roundedCornerRadius = 0)
    {
        Logo = new AnyBitmap(URI);
        RoundedCornerRadius = roundedCornerRadius;
        ConfigureSize(width, height);
    }

    /// <summary>
    /// A zero dimension is filled from the image's aspect ratio; multiplying before dividing keeps
    /// integer precision.
    /// </summary>
    private void ConfigureSize(int width, int height)
    {
        if (width == 0 && height != 0)
        {
            // For a 200x100 image with height 50, width becomes 200 * 50 / 100 = 100; results
            // truncate toward zero.
            LogoWidth = Logo.Width * height / Logo.Height;
            LogoHeight = height;
        }
        else if(width != 0 && height == 0)
        {
            LogoWidth = width;
            LogoHeight = Logo.Height * width / Logo.Width;
        }
        else
        {
            // Reached when both values are zero or both are non-zero; given values are kept even
            // if they distort the aspect ratio.
            LogoWidth = width;
            LogoHeight = height;
        }
    }
}
