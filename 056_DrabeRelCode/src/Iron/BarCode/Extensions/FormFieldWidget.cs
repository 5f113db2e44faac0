/*
 * Mirrors one widget of a PDF form field between managed properties and a native
 * PdfiumWidgetStruct. The pointer constructor reads the struct and turns pointer-and-length pairs
 * into trimmed strings, the Left/Right/Top/Bottom rectangle into X, Y, Width and Height, and the
 * parallel choice arrays into Choices. GetPointer rebuilds the struct from the properties with
 * freshly allocated wide strings and arrays. It writes the struct either into a caller's block, as
 * FormField does for each slot of its widget array, or into one it allocates itself. DeletePointer
 * frees what the last GetPointer made, and it runs at the start of each GetPointer and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class FormFieldWidget : IFormFieldWidget, IFormFieldPart, IFormObject, IPdfObject, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// Pointer to unmanaged data
        /// </summary>
        private IntPtr _pointer = IntPtr.Zero;

        /// <summary>
        /// True when GetPointer allocated the block at _pointer itself
        /// </summary>
        private bool _ownsPointer;

        // Properties
        public List<string> Choices { get; internal set; } = new List<string>();
        public string Value  { get; set; }
        public WidgetPartType PartType  { get; set; }
        /// <summary>
        /// No constructor here sets it; FormField's reading constructor assigns it for each widget
        /// it builds.
        /// </summary>
        public IFormField ParentField  { get; set; }
        public PdfForm Form  { get; set; }
        public PdfiumDocumentIdStruct DocumentId  { get; set; }
        public uint ObjNum  { get; set; }
        public string AppearanceState  { get; set; }
        public string ExportValue  { get; set; }
        public uint PageIndex  { get; set; }
        public double X  { get; set; }
        public double Y  { get; set; }
        public double Width  { get; set; }
        public double Height  { get; set; }

        /// <summary>
        /// Keeps the struct last written so DeletePointer can find the string and array addresses
        /// to free.
        /// </summary>
        private PdfiumWidgetStruct _structure;

        /// <summary>
        /// Each conversion runs GetPointer with no pointer, so it allocates and owns a new block.
        /// </summary>
        public static implicit operator IntPtr(FormFieldWidget settings)
        {
            return settings.GetPointer();
        }

        /// <summary>
        /// Copies property values. Choices is the same list object as in other, while ParentField
        /// and Form are not copied.
        /// </summary>
        internal FormFieldWidget(IFormFieldWidget other)
        {
            Choices = other.Choices;
            Value = other.Value;
            PartType = other.PartType;
            DocumentId = other.DocumentId;
            ObjNum = other.ObjNum;
            AppearanceState = other.AppearanceState;
            PageIndex = other.PageIndex;
            X = other.X;
            Y = other.Y;
            Width = other.Width;
            Height = other.Height;
            ExportValue = other.ExportValue;
        }

        internal FormFieldWidget()
        {

        }

        /// <summary>
        /// Reads a native widget struct at pointer and leaves that memory allocated; FormField
        /// passes the address of each slot in its widget array.
        /// </summary>
        public FormFieldWidget(PdfiumDocumentIdStruct documentId, IntPtr pointer)
        {
            DocumentId = documentId;

            // Get the structure from the unmanaged memory
            var structure = (PdfiumWidgetStruct)Marshal.PtrToStructure(pointer, typeof(PdfiumWidgetStruct));

            // Marshal the pointers in the structure to get the underlying values back into .Net
            Value = StringMarshaler.PointerToString(structure.ValuePointer, structure.ValueLength)?.Trim();
            AppearanceState = StringMarshaler.PointerToString(structure.AppearanceStatePointer, structure.AppearanceStateLength)?.Trim();
            PartType = (WidgetPartType)structure.PartType;
            ObjNum = structure.ObjNum;
            PageIndex = (uint)structure.PageIndex;
            // Native rectangle edges become an origin plus a size: Left 10, Right 60, Bottom 20
            // and Top 50 give X 10, Width 50, Y 20 and Height 30.
            X = structure.Left;
            Width = (structure.Right - structure.Left);
            Height = (structure.Top - structure.Bottom);
            Y = structure.Bottom;
            ExportValue = StringMarshaler.PointerToString(structure.ExportValuePointer, structure.ExportValueLength)?.Trim();
            // Choices arrive as parallel arrays of ChoiceCount int lengths and string pointers,
            // and choice i pairs pointer i with length i.
            if (structure.ChoiceCount > 0)
            {
                var lengths = new int[structure.ChoiceCount ];
                var initialValuesOut = new IntPtr [structure.ChoiceCount ];
                Marshal.Copy(structure.ChoiceLengths, lengths, 0, structure.ChoiceCount );
                Marshal.Copy(structure.ChoiceValues, initialValuesOut, 0, structure.ChoiceCount );
                for (Int32 i = 0; i < structure.ChoiceCount ; i += 1)
                {
                    var str = StringMarshaler.PointerToString(initialValuesOut[i], lengths[i]);
                    Choices.Add(str.Trim());
                }
            }
        }

        /// <summary>
        /// Build the struct from the class fields, and generate the unmanaged data it points to
        /// </summary>
        public IntPtr GetPointer(IntPtr? pointer = null)
        {
            DeletePointer();                // Delete any exsiting pointer
            // Generate the structure
            PdfiumWidgetStruct settings = new PdfiumWidgetStruct();
            // ManagedAllocation 1 marks the struct as built on the managed side.
            settings.ManagedAllocation = 1;
            settings.ObjNum = ObjNum;
            settings.PageIndex = (Int32)PageIndex;
            settings.PartType = (Int32)PartType;
            // The edges are rebuilt from origin plus size, the reverse of the reading constructor:
            // X 10 with Width 50 gives Left 10 and Right 60.
            settings.Left = X;
            settings.Right = X + Width;
            settings.Top = Y + Height;
            settings.Bottom = Y;
            settings.ValuePointer = StringMarshaler.StringToWidePointer(Value, out settings.ValueLength);
            settings.AppearanceStatePointer = StringMarshaler.StringToWidePointer(AppearanceState, out settings.AppearanceStateLength);
            settings.ExportValuePointer = StringMarshaler.StringToWidePointer(ExportValue, out settings.ExportValueLength);
            settings.ChoiceCount = Choices.Count;

            if (Choices.Count > 0)
            {
                settings.ChoiceValues = Marshal.AllocHGlobal(IntPtr.Size * Choices.Count);
                // Four bytes are reserved per int length, while the pointer array uses IntPtr.Size
                // per slot.
                settings.ChoiceLengths = Marshal.AllocHGlobal(4 * Choices.Count);
                var lengths = new int[Choices.Count ];
                var initialValuesOut = new IntPtr [Choices.Count ];
                for (Int32 i = 0; i < Choices.Count ; i += 1)
                    initialValuesOut[i] = StringMarshaler.StringToWidePointer(Choices[i], out lengths[i]);

                Marshal.Copy(lengths, 0, settings.ChoiceLengths, Choices.Count );
                Marshal.Copy(initialValuesOut, 0, settings.ChoiceValues, Choices.Count );
            }
            else
            {
                settings.ChoiceValues = IntPtr.Zero;
                settings.ChoiceLengths = IntPtr.Zero;
            }
            // NativeHandle always goes out as zero from this method.
            settings.NativeHandle = IntPtr.Zero;

            _structure = settings;
            // A null pointer means this call allocates the block and a later DeletePointer frees
            // it. With a caller's block, as in FormField's widget array, only the strings and
            // arrays are freed here.
            _ownsPointer = pointer == null;
            if (pointer == null)
                // Get a void pointer, and pass in the structure
                pointer = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
            // Store pointer
            _pointer = pointer.Value;
            // fDeleteOld is false, since the target holds no struct to release.
            Marshal.StructureToPtr(settings, pointer.Value, false);
            return pointer.Value;
        }

        /// <summary>
        /// Free the unmanaged data
        /// </summary>
        public void DeletePointer()
        {
            // Nothing is freed unless a previous GetPointer set _pointer, so a second call in a
            // row frees nothing.
            if (_pointer != IntPtr.Zero)
            {
                if (_structure.ChoiceValues != IntPtr.Zero)
                {
                    // Each choice string pointer is read back from the native pointer array and
                    // freed before the array itself.
                    for (Int32 i = 0; i < _structure.ChoiceCount; i += 1)
                    {
                        var choicePointer = Marshal.ReadIntPtr(_structure.ChoiceValues, i * IntPtr.Size);
                        if (choicePointer != IntPtr.Zero)
                            Marshal.FreeHGlobal(choicePointer);
                    }
                    Marshal.FreeHGlobal(_structure.ChoiceValues);
                }
                if (_structure.ChoiceLengths != IntPtr.Zero)
                    Marshal.FreeHGlobal(_structure.ChoiceLengths);
                if (_structure.ValuePointer != IntPtr.Zero)
                    Marshal.FreeHGlobal(_structure.ValuePointer);
                if (_structure.AppearanceStatePointer != IntPtr.Zero)
                    Marshal.FreeHGlobal(_structure.AppearanceStatePointer);
                if (_structure.ExportValuePointer != IntPtr.Zero)
                    Marshal.FreeHGlobal(_structure.ExportValuePointer);
                if (_ownsPointer)
                    Marshal.FreeHGlobal(_pointer);
            }

            // Wipe out unmanaged pointers
            _pointer = IntPtr.Zero;
            _ownsPointer = false;
            _structure.ChoiceValues = IntPtr.Zero;
            _structure.ChoiceLengths = IntPtr.Zero;
            _structure.ValuePointer = IntPtr.Zero;
            _structure.AppearanceStatePointer = IntPtr.Zero;
            _structure.ExportValuePointer = IntPtr.Zero;
            _structure.NativeHandle = IntPtr.Zero;
        }
        /// <summary>
        /// XORs the string hashes, the part type and ObjNum + PageIndex with the rectangle sum
        /// truncated to int. X 10.4, Y 20.3, Width 50 and Height 30 sum to 110.7, which contributes
        /// 110, and choice order does not change the result.
        /// </summary>
        public override int GetHashCode()
        {
            var result = HashHelper.GetStringHashCode(Value)
                ^ HashHelper.GetStringHashCode(AppearanceState)
                ^ HashHelper.GetStringHashCode(ExportValue)
                ^ (int) PartType
                ^ (int) (ObjNum + PageIndex);

            result ^= (int) (X + Y + Width + Height);

            foreach (var i in Choices.Select(s => HashHelper.GetStringHashCode(s)))
                result ^= i;

            return result;
        }

        /// <summary>
        /// Dispose only releases unmanaged data through DeletePointer.
        /// </summary>
        public void Dispose()
        {
            DeletePointer();
        }

    }
}
