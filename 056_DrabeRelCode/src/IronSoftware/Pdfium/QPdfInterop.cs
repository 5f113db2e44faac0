using IronSoftware.Deployment;
using System;
using System.Runtime.InteropServices;
using NativeLibrary = IronSoftware.Deployment.NativeLibrary;

namespace IronSoftware.Pdfium
{
    /// <summary>
    /// Interop with the QPdf unmanaged library.
    /// Sets up static delegate calls into the native functions.
    /// </summary>
    internal class QPdfInterop
    {
        /// <summary>
        /// The generic QPdf libararies handle which has all base functions
        /// </summary>
        internal static NativeLibrary _libInterop;

        #region initialization

        /// <summary>
        /// Determines whether the QPdf library has been assigned.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has been initialized; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsInitialized() => _libInterop != null;

        /// <summary>
        /// Loads the required references for the QPdfInterop class
        /// </summary>
        public static void Initialize(NativeLibrary libInterop)
        {
            // A second Initialize call is ignored and only logged, so the first library stays in
            // use.
            if (IsInitialized())
            {
                string message = "QPdfInterop already initialized - library assignment";
                Logger.Log(message, ConsoleColor.DarkYellow);
                return;
            }

            // Passing null throws and leaves the class uninitialized; a non-null library makes
            // IsInitialized return true.
            _libInterop = libInterop ?? throw new ArgumentNullException(nameof(libInterop), "Invalid interop library for QPdf interop initialization");

        }

        #endregion



        #region Wrappers around native functions

        /// <summary>
        /// Inits the QPDF.
        /// </summary>
        /// <returns></returns>
        internal static IntPtr qpdf_init() =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_init>("qpdf_init")();

        /// <summary>
        /// Destroy QPDF handle
        /// </summary>
        /// <param name="qpdf">The pointer.</param>
        internal static void qpdf_cleanup(ref IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_cleanup>("qpdf_cleanup")(ref qpdf);

        /// <summary>
        /// Initializes QPDF with pdf data in memory.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <param name="description"> Usually used to provide a file name or some other human-readable string that describes the source of the PDF data.
        /// This has no formatting significance, and qpdf will use it to form error messages.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="size">The size.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        internal static int qpdf_read_memory(
            IntPtr qpdf, string description, IntPtr buffer, ulong size, string? password) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_read_memory>("qpdf_read_memory")
                (qpdf, description, buffer, size, password);


        /// <summary>
        /// Initializes for writing to memory. You can only write once
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns></returns>
        internal static int qpdf_init_write_memory(IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_init_write_memory>("qpdf_init_write_memory")
            (qpdf);

        /// <summary>
        /// Returns a pointer to the created PDF file.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns></returns>
        internal static IntPtr qpdf_get_buffer(IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_get_buffer>("qpdf_get_buffer")
                (qpdf);

        /// <summary>
        /// Gets the length of the buffer.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns></returns>
        internal static nuint qpdf_get_buffer_length(IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_get_buffer_length>("qpdf_get_buffer_length")
                (qpdf);

        /// <summary>
        /// Any nonzero value makes the output file linearized.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <param name="value"> linearize file if set to <c>true</c> [value].</param>
        internal static void qpdf_set_linearization(IntPtr qpdf, int value) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_linearization>("qpdf_set_linearization")
                 (qpdf, value);

        /// <summary>
        /// Gets whether the output file is linearized.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns>
        ///   <c>true</c> if the specified qpdf is linearized; otherwise, <c>false</c>.
        /// </returns>
        internal static int qpdf_is_linearized(IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_is_linearized>("qpdf_is_linearized")
                 (qpdf);

        /// <summary>
        /// Make the output file.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        internal static int qpdf_write(IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_write>("qpdf_write")
                 (qpdf);

        /// <summary>
        /// Determines whether the specified qpdf contains an error.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns>
        ///   <c>true</c> if the specified qpdf has error; otherwise, <c>false</c>.
        /// </returns>
        internal static int qpdf_has_error(IntPtr qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_has_error>("qpdf_has_error")
                 (qpdf);

        /// <summary>
        /// Initialize for writing.
        /// You can only write once.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <param name="filename"> The name of the file to create. </param>
        /// <returns>
        /// Maybe 0 for file, or -1 for special file.
        /// </returns>
        internal static int qpdf_init_write(IntPtr qpdf, string filename) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_init_write>("qpdf_init_write")
                 (qpdf, filename);


        /// <summary>
        /// Optionally, adds a newline character before the endstream keyword.
        /// This has no impact on the validity or meaning of the
        /// PDF, but the PDF spec recommends ensuring that the endstream keyword is
        /// preceded by an EOL character.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <param name="value">  if <c>true</c> adds a newline.</param>
        internal static int qpdf_set_newline_before_endstream(IntPtr qpdf, bool value) =>
                _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_newline_before_endstream>("qpdf_set_newline_before_endstream")
                (qpdf, value);


        /// <summary>
        /// This function sets a minimum PDF version for output file(s) based on
        /// the features of the PDF that are in use in the input file. If the modified
        /// PDF has a higher version than the one specified, the version will also be
        /// increased. In all cases, the PDF version of the output file(s) will be
        /// at least as high as the PDF version of the input file specified.  This
        /// function can also be used to set a minimum extension level.
        /// The version should be the string version value, e.g.,
        /// "1.7". When the minimum is 2.0, no header is written, and the catalog
        /// dictionary's version is set instead of the file header. When the minimum is
        /// less than 2.0, the catalog version is ignored and the file header is set.
        /// This method also only affects the document catalog's version and not the file
        /// header. Use version "1.7" with extension level 3 to get the header as 2.3.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <param name="version"> The PDF version e.g. 1.7.</param>
        internal static int qpdf_set_minimum_pdf_version(IntPtr qpdf, string version) =>
                    _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_minimum_pdf_version>("qpdf_set_minimum_pdf_version")
                    (qpdf, version);



        /// <summary>
        /// Gets error.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns></returns>
        internal static nint qpdf_get_error(nint qpdf) =>
                    _libInterop.LoadFunction<UnmanagedDelegates.qpdf_get_error>("qpdf_get_error")
                    (qpdf);

        /// <summary>
        /// Gets the error full text.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        internal static nint qpdf_get_error_full_text(nint qpdf, nint error) =>
                    _libInterop.LoadFunction<UnmanagedDelegates.qpdf_get_error_full_text>("qpdf_get_error_full_text")
                    (qpdf, error);



        /// <summary>
        /// don't call qpdf_next_warning() until this function returns false.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns></returns>
        internal static int qpdf_more_warnings(nint qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_more_warnings>("qpdf_more_warnings")
               (qpdf);

        /// <summary>
        /// Gets the next warning.
        /// </summary>
        /// <param name="qpdf">The qpdf.</param>
        /// <returns></returns>
        internal static nint qpdf_next_warning(nint qpdf) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_next_warning>("qpdf_next_warning")
               (qpdf);

        /// <summary>
        /// Runs a QPDF job described by JSON settings.
        /// </summary>
        /// <param name="json">The json.</param>
        /// <returns></returns>
        internal static int qpdfjob_run_from_json(string json) =>
    _libInterop.LoadFunction<UnmanagedDelegates.qpdfjob_run_from_json>("qpdfjob_run_from_json")
       (json);


        /// <summary>
        /// Sets whether to compress streams when writing.
        /// </summary>
        /// <remarks>If set to false, causes all streams to
        /// use the uncompress filter, which, unless there are other filters("Filters" array) involved,
        /// decodes the streams. If set to false, a following call
        /// to qpdf_set_stream_data_mode("qpdf_s_uncompress") is recommened to not
        /// mangle the PDF.
        /// </remarks>
        /// <param name="value">
        /// set whether set to compress a streams
        /// </param>
        internal static void qpdf_set_compress_streams(IntPtr qpdf, bool value) =>
            _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_compress_streams>("qpdf_set_compress_streams")
                (qpdf, value);

        /// <summary>
        /// The qpdf_set_object_stream_mode function controls qpdf's 
        /// handling of objects in object streams when writing output files.
        /// </summary>
        /// <remarks>
        /// Only has an effect when qdbf_set_object_stream_mode is set to generate or preserve.
        /// For qpdf >= 8.4.0, this defaults to "allow".
        /// For qpdf < 8.4.0, this defaults to "disable". Additionally,
        /// calling qpdf_set_object_stream_mode will have an effect only when
        /// qpdf_set_object_stream_mode is set to generate.
        /// </remarks>
        /// <param name="mode">A C int that has a value of either
        /// qpdf_o_generate or qpdf_o_preserve or qpdf_o_disable</param>
        internal static void qpdf_set_object_stream_mode(IntPtr qpdf, int mode) =>
             _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_object_stream_mode>("qpdf_set_object_stream_mode")
                (qpdf, mode);

        /// <summary>
        /// Sets whether to preserve unreferenced objects.
        /// </summary>
        /// <remarks>When the value is false, qpdf
        /// will discard objects that are not referenced from the trailer dictionary.
        /// When the value is true, qpdf will preserve unreferenced
        /// objects. This is qpdf's default behavior.
        /// </remarks>
        /// <param name="value"> </param>
        internal static void qpdf_set_preserve_unreferenced_objects(IntPtr qpdf, bool value) =>
             _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_preserve_unreferenced_objects>("qpdf_set_preserve_unreferenced_objects")
                (qpdf, value);

        /// <summary>
        /// By default, qpdf tries to preserve all the bits of a stream unless explicitly requested to perform a transformation on them.
        /// If you want to modify them manually using qpdf_oh_write_dict_done and qpdf_oh_replace_stream_data, you can set this option, which
        /// instructs qpdf to use a "best effort" to copy the streams through without manipulating them in any way. You also need to call
        /// qpdf_set_preserve_unreferenced_objects(qpdf, qpdf_false); to keep unreferenced streams from being dropped.
        /// </summary>
        /// <param name="qpdf"></param>
        /// <param name="mode"></param>
        internal static void qpdf_set_stream_data_mode(IntPtr qpdf, int mode) =>
             _libInterop.LoadFunction<UnmanagedDelegates.qpdf_set_stream_data_mode>("qpdf_set_stream_data_mode")
                (qpdf, mode);

        /// <summary>
        /// Define the unmanaged functions
        /// </summary>
        internal class UnmanagedDelegates
        {
            #region Function Pointers

            /// <summary>
            /// Destroy QPDF handle
            /// </summary>
            /// <param name="qpdf">The pointer.</param>
            internal delegate void qpdf_cleanup(ref IntPtr qpdf);

            /// <summary>
            /// Returns a pointer to the created PDF file.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns></returns>
            internal delegate IntPtr qpdf_get_buffer(IntPtr qpdf);

            /// <summary>
            /// Gets the length of the buffer.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns></returns>
            internal delegate nuint qpdf_get_buffer_length(IntPtr qpdf);

            /// <summary>
            /// Gets error.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns></returns>
            internal delegate nint qpdf_get_error(nint qpdf);

            /// <summary>
            /// Gets the error full text.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <param name="error">The error.</param>
            /// <returns></returns>
            internal delegate nint qpdf_get_error_full_text(nint qpdf, nint error);

            /// <summary>
            /// Determines whether the specified qpdf contains an error.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns>
            ///   <c>true</c> if the specified qpdf has error; otherwise, <c>false</c>.
            /// </returns>
            internal delegate int qpdf_has_error(IntPtr qpdf);

            /// <summary>
            /// Sets ups the QPDF structures and options.
            /// </summary>
            /// <returns></returns>
            internal delegate IntPtr qpdf_init();

            /// <summary>
            /// Initialize for writing.
            /// You can only write once.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <param name="filename"> The name of the file to create. </param>
            /// <returns>
            /// Maybe 0 for file, or -1 for special file.
            /// </returns>
            internal delegate int qpdf_init_write(IntPtr qpdf, [MarshalAs(UnmanagedType.LPStr)] string? filename);

            /// <summary>
            /// Initializes for writing to memory. You can only write once
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns></returns>
            internal delegate int qpdf_init_write_memory(IntPtr qpdf);

            /// <summary>
            /// get whether the output file is linearized.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns>
            ///   <c>true</c> if the specified qpdf is linearized; otherwise, <c>false</c>.
            /// </returns>
            internal delegate int qpdf_is_linearized(IntPtr qpdf);


            /// <summary>
            /// don't call qpdf_next_warning() until this function returns false.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns></returns>
            internal delegate int qpdf_more_warnings(nint qpdf);

            /// <summary>
            /// Gets the next warning.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <returns></returns>
            internal delegate nint qpdf_next_warning(nint qpdf);

            /// <summary>
            /// Initializes QPDF with pdf data in memory.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <param name="description">Usually used to provide a file name or some other human-readable string that describes the source of the PDF data.
            /// This has no formatting significance, and qpdf will use it to form error messages.</param>
            /// <param name="buffer">The buffer.</param>
            /// <param name="size">The size.</param>
            /// <param name="password">The password.</param>
            /// <returns></returns>
            internal delegate int qpdf_read_memory(
                IntPtr qpdf, [MarshalAs(UnmanagedType.LPStr)] string description, IntPtr buffer, ulong size,
                [MarshalAs(UnmanagedType.LPStr)] string? password);

            /// <summary>
            /// Sets whether to compress streams when writing.
            /// </summary>
            /// <remarks>If set to false, causes all streams to
            /// use the uncompress filter, which, unless there are other filters("Filters" array) involved,
            /// decodes the streams.  If set to false, a following call
            /// to qpdf_set_stream_data_mode("qpdf_s_uncompress") is recommened to not
            /// mangle the PDF.</remarks>
            /// <param name="value">value
            /// set whether set to compress a streams.</param>
            internal delegate void qpdf_set_compress_streams(IntPtr qpdf, bool value);

            /// <summary>
            ///  Any nonzero value makes it so to the output file linearized. integer optimize linearize file
            /// </summary>
            /// <param name="qpdf">The p qpdf.</param>
            /// <param name="value">.</param>
            internal delegate void qpdf_set_linearization(IntPtr qpdf, int value);

            /// <summary>
            /// This function sets a minimum PDF version for output file(s) based on
            /// the features of the PDF that are in use in the input file. If the modified
            /// PDF has a higher version than the one specified, the version will also be
            /// increased. In all cases, the PDF version of the output file(s) will be
            /// at least as high as the PDF version of the input file specified.  This
            /// function can also be used to set a minimum extension level.  The version
            /// should be the string version value, e.g.,  "1.7". When the minimum is 2.0,
            /// no header is written, and the catalog  dictionary's version is set instead
            /// of the file header. When the minimum is less than 2.0, the catalog version
            /// is ignored and the file header is set. This method also only affects the
            /// document catalog's version and not the file header. Use version "1.7" with
            /// extension level 3 to get the header as 2.3. </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <param name="version"> The PDF version e.g. 1.7.</param>
            internal delegate int qpdf_set_minimum_pdf_version(IntPtr qpdf, [MarshalAs(UnmanagedType.LPStr)] string version);

            /// <summary>
            /// Optionally, adds a newline character before the endstream keyword.
            /// This has no impact on the validity or meaning of the
            /// PDF, but the PDF spec recommends ensuring that the endstream keyword is
            /// preceded by an EOL character.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <param name="value">  if <c>true</c> adds a newline.</param>
            internal delegate int qpdf_set_newline_before_endstream(IntPtr qpdf, bool value);

            /// <summary>
            /// The qpdf_set_object_stream_mode function controls qpdf's
            /// handling of objects in object streams when writing output files.
            /// Setting it to qpdf_o_generate causes qpdf to generate new object
            /// streams when writing. When preserving QDF files, qpdf_o_disable retains the
            /// existing one-line formatting of QDF files.
            /// Setting it to qpdf_o_preserve causes qpdf to preserve object streams and,
            /// whenever possible, avoids copying objects into existing object streams.
            /// </summary>
            /// <param name="qpdf">A qpdf_data instance</param>
            /// <param name="mode">A C int that has a value of either
            /// qpdf_o_generate or qpdf_o_preserve or qpdf_o_disable</param>
            internal delegate void qpdf_set_object_stream_mode(IntPtr qpdf, int mode);

            /// <summary>
            /// Sets whether to preserve unreferenced objects.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            /// <param name="value">
            /// When the value is false, qpdf will discard objects that are not referenced from the trailer
            /// dictionary.  When the value is true, qpdf will preserve unreferenced
            /// objects.  This is qpdf's default behavior.</param>
            internal delegate void qpdf_set_preserve_unreferenced_objects(IntPtr qpdf, bool value);

            /// <summary>
            /// This option is used to control how stream data is preserved and to
            /// override the default behavior. By default, if input and output files
            /// have object stream enabled, the "preserve" mode is used.  If both input
            /// and output files have object stream disabled and if the output file is
            /// not qdf, the "uncompress" mode is used.  qdf can only be set on the
            /// output file.  If qdf is enabled, "uncompress" mode needs to be explicitly
            /// requested for the qdf output.
            /// </summary>
            /// <param name="qpdf"></param>
            /// <param name="mode"></param>
            internal delegate void qpdf_set_stream_data_mode(IntPtr qpdf, int mode);


            /// <summary>
            /// The JSON job settings are marshalled as a null-terminated UTF-8 string.
            /// </summary>
            internal delegate int qpdfjob_run_from_json([MarshalAs(UnmanagedType.LPUTF8Str)] string json);


            /// <summary>
            /// Make the output file.
            /// </summary>
            /// <param name="qpdf">The qpdf.</param>
            internal delegate int qpdf_write(IntPtr qpdf);


            #endregion
        }
        #endregion

    }
}
