/*
 * Mirrors a PDF form field between managed properties and a native PdfiumFormFieldStruct. The
 * pointer constructor reads the native struct and turns each pointer-and-length pair into a
 * trimmed string. It also reads the option arrays and builds a FormFieldWidget for every entry of
 * the contiguous widget array, each pointing back to this field. GetPointer goes the other way: it
 * fills a new struct from the properties, allocates wide strings and arrays in global memory, and
 * writes each widget into its own slot. It then returns a freshly allocated block holding the
 * struct, and the implicit IntPtr conversion runs GetPointer, so each conversion builds a new
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Carries one field's data plus its widgets; the PartFieldFlags word is the single backing
    /// store for ReadOnly.
    /// </summary>
    internal class FormField : IFormField, IFormObject, IPdfObject, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Pointer to unmanaged data
        /// </summary>
        private IntPtr _pointer = IntPtr.Zero;

        // Properties
        public List<IFormFieldWidget> Widgets { get; private set; } = new List<IFormFieldWidget>();
        public PdfForm Form  { get; set; }
        public List<string> Options { get; internal set; } = new List<string>();
        public string Value  { get; internal set; }
        public FormFieldFlags PartFieldFlags  { get; internal set; }
        public string DefaultValue  { get; internal set; }
        public string AlternateName  { get; internal set; }
        public Int32 MaxLength  { get; set; }
        public string Name  { get; set; }
        /// <summary>
        /// ReadOnly reads and writes only the ReadOnly bit of PartFieldFlags and leaves the other
        /// bits as they are; setting false clears that one bit with AND-NOT.
        /// </summary>
        public bool ReadOnly
        {
            get => PartFieldFlags.HasFlag(FormFieldFlags.ReadOnly);
            set
            {
                if (value)
                    PartFieldFlags |= FormFieldFlags.ReadOnly;
                else
                    PartFieldFlags &= ~FormFieldFlags.ReadOnly;
            }
        }
        public string PartialName  { get; set; }
        public uint ObjNum  { get; set; }
        public string MappingName  { get; internal set; }
        public PdfiumDocumentIdStruct DocumentId  { get; set; }
        /// <summary>
        /// Has no setter and no constructor here assigns it, so it stays Unknown for every
        /// instance.
        /// </summary>
        public FormFieldType Type { get; } = FormFieldType.Unknown;
        public string Description  { get; set; }

        public uint PageIndex  { get; set; }

        /// <summary>
        /// Copy of the struct last built by GetPointer, holding the native addresses of its strings
        /// and arrays.
        /// </summary>
        private PdfiumFormFieldStruct _structure;

        /// <summary>
        /// Each conversion calls GetPointer, which allocates a new struct block and a new set of
        /// strings.
        /// </summary>
        public static implicit operator IntPtr(FormField settings)
        {
            return settings.GetPointer();
        }

        internal FormField()
        {
        }

        /// <summary>
        /// The Widgets and Options lists are assigned by reference, so they are the same list
        /// objects as in other and an addition to one shows in both. PartialName, MaxLength,
        /// DocumentId, Form and PageIndex keep their defaults.
        /// </summary>
        internal FormField(IFormField other)
        {
            Widgets = other.Widgets;
            Options = other.Options;
            Value = other.Value;
            PartFieldFlags = other.PartFieldFlags;
            AlternateName = other.AlternateName;
            DefaultValue = other.DefaultValue;
            ObjNum = other.ObjNum;
            MappingName = other.MappingName;
            Name = other.Name;
            Description = other.Description;
        }

        /// <summary>
        /// Reads a native field struct at pointer. Its string fields are pointer-and-length pairs,
        /// and each decoded string is trimmed, while a null result stays null through the ?.
        /// operator.
        /// </summary>
        internal FormField(PdfiumDocumentIdStruct documentId, IntPtr pointer)
        {
            DocumentId = documentId;

            // Get the structure from the unmanaged memory
            var structure = (PdfiumFormFieldStruct)Marshal.PtrToStructure(pointer, typeof(PdfiumFormFieldStruct));

            // Marshal the pointers in the structure to get the underlying values back into .Net
            Value = StringMarshaler.PointerToString(structure.ValuePointer, structure.ValueLength)?.Trim();
            PartFieldFlags = (FormFieldFlags)structure.Flags;
            ObjNum = structure.ObjNum;
            Name = StringMarshaler.PointerToString(structure.NamePointer, structure.NameLength)?.Trim();
            DefaultValue = StringMarshaler.PointerToString(structure.DefaultValuePointer, structure.DefaultValueLength)?.Trim();
            AlternateName = StringMarshaler.PointerToString(structure.AlternateNamePointer, structure.AlternateNameLength)?.Trim();
            MappingName = StringMarshaler.PointerToString(structure.MappingNamePointer, structure.MappingNameLength)?.Trim();
            Description = StringMarshaler.PointerToString(structure.DescriptionPointer, structure.DescriptionLength)?.Trim();
            // Options arrive as two parallel native arrays of OptionCount entries, one of int
            // lengths and one of string pointers, and option i pairs pointer i with length i. When
            // OptionCount is 0 or less, nothing is read and Options stays empty.
            if (structure.OptionCount > 0)
            {
                var lengths = new int[structure.OptionCount];
                var initialValuesOut = new IntPtr [structure.OptionCount];
                Marshal.Copy(structure.OptionLengths, lengths, 0, structure.OptionCount);
                Marshal.Copy(structure.OptionValues, initialValuesOut, 0, structure.OptionCount);
                var str = string.Empty;
                for (Int32 i = 0; i < structure.OptionCount; i += 1)
                {
                    str = StringMarshaler.PointerToString(initialValuesOut[i], lengths[i]);
                    Options.Add(str.Trim());
                }
            }
            // Widgets lie in one contiguous native array of PdfiumWidgetStruct, so entry i starts
            // at base + i * size. With a struct size of S bytes, the third widget (i = 2) starts
            // at base + 2S.
            if (structure.WidgetCount > 0)
            {
                // Marshal the pointers in the structure to get the underlying values back into .Net
                var size = Marshal.SizeOf<PdfiumWidgetStruct>();
                for (var i = 0; i < structure.WidgetCount; ++i)
                {
                    var ptr = new IntPtr(structure.Widgets.ToInt64() + i * size);
                    var field = new FormFieldWidget(documentId, ptr);
                    // Each widget gets this field as its ParentField before it is added.
                    field.ParentField = this;
                    Widgets.Add(field);
                }
            }


            // ManagedAllocation 0 marks a struct allocated on the native side, which is handed
            // back to PdfiumInterop to free once its data is copied. Blocks from GetPointer carry
            // 1 and are left alone.
            if (structure.ManagedAllocation == 0)
                PdfiumInterop.FreeStruct(out pointer, NumericConstants.Get(2));

        }

        /// <summary>
        /// Starts from ObjNum plus the flag bits, then XORs in each string, widget and option hash.
        /// Because XOR ignores order, reordered options give the same hash, and two equal options
        /// cancel each other out.
        /// </summary>
        public override int GetHashCode()
        {
            var result = (int) ObjNum + (int)PartFieldFlags;
            result ^= HashHelper.GetStringHashCode(Name);
            result ^= HashHelper.GetStringHashCode(AlternateName);
            result ^= HashHelper.GetStringHashCode(Description);
            result ^= HashHelper.GetStringHashCode(MappingName);
            result ^= HashHelper.GetStringHashCode(DefaultValue);
            result ^= HashHelper.GetStringHashCode(Value);
            foreach (var c in Widgets.Select(s => s.GetHashCode()))
                result ^= c;
            foreach (var i in Options.Select(s => HashHelper.GetStringHashCode(s)))
                result ^= i;

            return result;
        }

        /// <summary>
        /// Dispose only forwards to DeletePointer.
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Build the struct from the class fields, and generate the unmanaged data it points to
        /// </summary>
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            DeletePointer();                // Delete any exsiting pointer
            // Generate the structure
            PdfiumFormFieldStruct settings = new PdfiumFormFieldStruct();
            // ManagedAllocation 1 marks the data as allocated here, so the reading constructor
            // skips the native free for it.
            settings.ManagedAllocation = 1;
            settings.ObjNum = ObjNum;
            settings.Flags = (Int32)PartFieldFlags;
            // Each string becomes a wide-character copy in unmanaged memory, and its length is
            // written straight into the matching struct field through the out argument.
            settings.DescriptionPointer = StringMarshaler.StringToWidePointer(Description, out settings.DescriptionLength);
            settings.PartialNamePointer = StringMarshaler.StringToWidePointer(PartialName, out settings.PartialNameLength);
            settings.ValuePointer = StringMarshaler.StringToWidePointer(Value, out settings.ValueLength);
            settings.AlternateNamePointer = StringMarshaler.StringToWidePointer(AlternateName, out settings.AlternateNameLength);
            settings.MappingNamePointer = StringMarshaler.StringToWidePointer(MappingName, out settings.MappingNameLength);
            settings.DefaultValuePointer = StringMarshaler.StringToWidePointer(DefaultValue, out settings.DefaultValueLength);
            settings.MaxLength = MaxLength;
            settings.NamePointer = StringMarshaler.StringToWidePointer(Name, out settings.NameLength);
            settings.OptionCount = Options.Count;
            // Options go out as two arrays of Options.Count slots, pointers of IntPtr.Size bytes
            // and int lengths; 3 options take 3 * IntPtr.Size bytes for pointers and 12 bytes for
            // lengths. All strings are made first, then each array is copied over in one step, and
            // with no options both fields are zero.
            if (Options.Count > 0)
            {
                settings.OptionValues = Marshal.AllocHGlobal(IntPtr.Size * Options.Count);
                settings.OptionLengths = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * Options.Count);
                var lengths = new int[Options.Count];
                var initialValuesOut = new IntPtr [Options.Count];
                for (Int32 i = 0; i < Options.Count; i += 1)
                    initialValuesOut[i] = StringMarshaler.StringToWidePointer(Options[i], out lengths[i]);
                Marshal.Copy(lengths, 0, settings.OptionLengths, Options.Count);
                Marshal.Copy(initialValuesOut, 0, settings.OptionValues, Options.Count);
            }
            else
            {
                settings.OptionValues = IntPtr.Zero;
                settings.OptionLengths = IntPtr.Zero;
            }

            settings.WidgetCount = Widgets.Count;
            // The widget block holds Widgets.Count structs back to back, matching the layout the
            // reading constructor walks. Each widget is copied, and that copy's GetPointer writes
            // into slot i instead of allocating its own block.
            if (settings.WidgetCount > 0)
            {
                var size = Marshal.SizeOf<PdfiumWidgetStruct>();
                settings.Widgets = Marshal.AllocHGlobal(size * Widgets.Count);

                for (var i = 0; i < Widgets.Count; ++i)
                {
                    var ptr = new IntPtr(settings.Widgets.ToInt64() + i * size);
                    var field = new FormFieldWidget(Widgets[i]);
                    field.GetPointer(ptr);
                }
            }
            else
                settings.Widgets = IntPtr.Zero;

            // The struct is kept so its native addresses stay reachable after it is written out.
            _structure = settings;

            // Get a void pointer, and pass in the structure
            pointer = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
            // Store pointer
            _pointer = pointer.Value;
            // fDeleteOld is false because the newly allocated block holds no previous struct to
            // release.
            Marshal.StructureToPtr(settings, pointer.Value, false);
            return pointer.Value;
        }

        public void DeletePointer()
        {
        }

    }
}
