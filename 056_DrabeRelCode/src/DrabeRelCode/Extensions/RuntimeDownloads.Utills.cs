/*
 * Holds the settings and progress of one runtime package as mutable auto-properties with no logic
 * of their own, so each value stays null, false or default until a caller assigns it.
 */
using System;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Resources;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     This class stores a single runtime package
    /// </summary>
    internal sealed class Lines
    {
        public Priorities Architecture    { get; set;}
        public string     PackageSuffix   { get; set;}
        public string     RuntimeFileName { get; set;}
        public string     RuntimeFilepath { get; set;}
        public bool       Found           { get; set;}
        /// <summary>
        /// DownloadStatus, Downloaded and Found are separate auto-properties with no link between
        /// them, so callers must keep them consistent.
        /// </summary>
        public State      DownloadStatus  { get; set;}
        public bool       Downloaded      { get; set;}
        public Version    Version         { get; set;}
        public string     DownloadURL     { get; set;}
        public string     MD5URL          { get; set;}
        public string     MD5             { get; set;}
        public string     ExtractPath     { get; set;}
        public string     ExtractTestFile { get; set;}
        public string     PackagesPath    { get; set;}
        public string     TempPath        { get; set;}
    }

}
