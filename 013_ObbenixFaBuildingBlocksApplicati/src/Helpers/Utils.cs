/*
 * Wraps a byte array in a one-entry zip archive, unwraps it again, and reads the file version of
 * the executing assembly. Zip stores the payload as an entry named data, and Unzip reads that same
 * entry back, so both must agree on the name. In both directions, null gives an empty array and
 * empty input comes back unchanged.
 */
using System.IO.Compression;
using System.Reflection;

namespace Obbenix.Fa.BuildingBlocks.Application.Helpers;

public static class ByteZipArchive
{
    public static byte[] Zip(byte[] bytes, DateTimeOffset? lastWriteTime = null)
    {
        if (bytes == null)
            return [];
        if (bytes.Length == 0)
            return bytes;

        using var ms = new MemoryStream();
        // leaveOpen keeps ms usable after the archive is disposed. Disposing the archive writes
        // the central directory, so ToArray must run after this block.
        using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, leaveOpen: true))
        {
            var entry = archive.CreateEntry("data");
            if (lastWriteTime != null)
                entry.LastWriteTime = lastWriteTime.Value;
            using var entryStream = entry.Open();
            entryStream.Write(bytes, 0, bytes.Length);
        }

        return ms.ToArray();
    }

    public static byte[] Unzip(byte[] zipBytes)
    {
        if (zipBytes == null)
            return [];
        if (zipBytes.Length == 0)
            return zipBytes;

        // If not a zip => return as is
        if (!IsZip(zipBytes))
            return zipBytes;

        using var ms = new MemoryStream(zipBytes);
        using var archive = new ZipArchive(ms, ZipArchiveMode.Read);

        // We created one entry named "data"
        var entry = archive.GetEntry("data");
        if (entry != null)
        {
            using var entryStream = entry.Open();
            using var outMs = new MemoryStream();
            entryStream.CopyTo(outMs);
            return outMs.ToArray();
        }

        // Reached when the bytes open as an archive but have no entry named data.
        throw new InvalidDataException("Zip data does not contain the expected entry.");
    }

    /// <summary>
    /// Any input of two or more bytes that starts with 0x50 0x4B is treated as an archive and
    /// opened.
    /// </summary>
    private static bool IsZip(byte[] bytes)
    {
        // Check first two bytes for 'PK' = 0x50 0x4B
        return bytes.Length >= 2
               && bytes[0] == 0x50  // 'P'
               && bytes[1] == 0x4B; // 'K'
    }
}
public static class Utils
{

    public static string GetFileVersion()
    {
        string version = "0.0.0.0";
        // GetExecutingAssembly is the assembly that holds this code. When the attribute is absent,
        // the version is 0.0.0.0.
        var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);

        if (attributes.Length > 0)
        {
            return (attributes[0] as AssemblyFileVersionAttribute)?.Version ?? version;
        }

        return version;
    }

}
