using DrabeRelCode.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
namespace DrabeRelCode.Extensions
{
    internal static class kysxwu
    {
        internal static Stream StreamConv(Stream Input)
        {
            return Input;
        }

        /// <summary>
        /// Converter from byte array to Stream with no intermediaries besides what's required to read the incoming array
        /// </summary>
        /// <param name="Input">Will return this image as a stream for other functions that need it.</param>
        /// <returns></returns>
        internal static Stream StreamConv(byte[] Input)
        {
            return new MemoryStream(Input);
        }
        /// <summary>
        /// Converter from path to Stream with no intermediaries besides opening the file
        /// </summary>
        /// <param name="InputPath">Will return this path as a stream for other functions that need it.</param>
        /// <returns></returns>
        internal static Stream StreamConv(string InputPath)
        {
            try
            {
                MemoryStream itm = new MemoryStream();
                FileStream ifs = File.OpenRead(InputPath);
                ifs.CopyTo(itm);
                itm.Seek(0, SeekOrigin.Begin);
                byte[] image_bytes = new byte[itm.Length];
                itm.Read(image_bytes, 0, image_bytes.Length);
                return ifs;
            }
            catch (Exception ex)
            {
                String callingFunction = new StackTrace().GetFrame(9)?.GetMethod()?.Name;
                var FullPath = Path.GetFullPath(InputPath);
                throw new DrabeRelCodeFileException($"{callingFunction}: File corruption, check readability: {FullPath}", ex);
            }
        }
        internal static Stream CloneStream(Stream source)
        {
            try
            {
                MemoryStream memStream = new MemoryStream();
                source.Position = 0;
                source.CopyTo(memStream);
                return memStream;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"A problem has occurred while copying a Stream: {ex.Message}");
            }
            return null;
        }
    }
}
