using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <inheritdoc />
    internal class orrbfk : ObservableCollection<orrbgl>, orrbgm
    {
        private readonly orrbhd client;
        private readonly IDocumentId documentId;

        /// <summary>
        /// Initializes a new instance of the <see cref="orrbfk"/> class by deserializing form field data from the
        /// given pointer.
        /// </summary>
        /// <param name="client">The native PDF client that owns the document.</param>
        /// <param name="documentId">The document from which the form fields are to be initialized.</param>
        /// <param name="pointer">
        /// The pointer to the array of form field data pointers to be loaded.
        /// </param>
        /// <param name="count">The number of form fields in the array.</param>
        /// <param name="freeMemory">If true, the native array is freed after loading.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        internal orrbfk(
            orrbhd client,
            IDocumentId documentId,
            IntPtr pointer,
            int count,
            bool freeMemory = true)
        {
            this.client = client;
            this.documentId = documentId;

            // A zero count or null pointer gives an empty collection and skips the free below.
            if (count == 0
                || pointer == IntPtr.Zero)
            {
                return;
            }

            var ptrs = new IntPtr[count];
            // The input is an array of count pointers, one per field struct.
            Marshal.Copy(pointer, ptrs, 0, count);

            for (var i = 0; i < count; i++)
            {
                var formFieldData = new orrbfj(
                    documentId,
                    ptrs[i]) {
                    yvenux = client
                };

                orrbgl wrappedFormFieldData = null;

                // The field type string chooses the wrapper; a type not listed here leaves the
                // wrapper null, and that field is dropped.
                switch (formFieldData.yhvjbg)
                {
                    case "Btn":
                        wrappedFormFieldData = new orrbgq(formFieldData);
                        break;
                    case "Tx":
                        wrappedFormFieldData = new orrbgf(formFieldData);
                        break;
                    
                    case "Ch":

                        // The Bpiamp flag is tested before Bpiamr, so a choice field carrying both
                        // flags becomes orrbgo.
                        if (formFieldData.yhvjbf.HasFlag(orrbgx.Bpiamp))
                        {
                            wrappedFormFieldData = new orrbgo(formFieldData);                            
                        }
                        else if (formFieldData.yhvjbf.HasFlag(orrbgx.Bpiamr))
                        {
                            // We check if there are any option as combo boxes can support arbitrary text data.

                            var opt = formFieldData.yhvjbc.FirstOrDefault();
                            // Only a first option with non-blank text selects orrbgn; a Bpiamr
                            // field with no options or a blank first option falls back to orrbge.
                            if (!string.IsNullOrWhiteSpace(opt?.idxxhh))
                            {
                                wrappedFormFieldData = new orrbgn(formFieldData);
                            }
                            else
                            {
                                wrappedFormFieldData = new orrbge(formFieldData);
                            }
                        }
                        else
                        {
                            wrappedFormFieldData = new orrbge(formFieldData);
                        }

                        break;
                    case "Sig":
                        wrappedFormFieldData = new orrbgp(formFieldData);
                        break;
                }

                if (wrappedFormFieldData != null)
                {
                    // base.Add is used so loading existing fields does not register them with the
                    // engine again, which the overridden Add would do.
                    base.Add(wrappedFormFieldData);
                }
            }

            if (freeMemory)
            {
                // Only the outer pointer array is freed here; each field struct is handled by its
                // own constructor.
                PdfiumInterop.FreeBytes(pointer, 0);
            }
        }

        internal orrbfk(
            orrbhd client,
            IDocumentId documentId,
            orrbgm fields)
        {
            this.client = client;
            this.documentId = documentId;

            foreach (var field in fields)
            {
                // Fields are copied through qseows, so the engine is not asked to add them again.
                this.qseows(field);
            }
        }

        /// <summary>
        /// Sets the combo/list box font type for a given form field.
        /// </summary>
        /// <param name="fieldName">
        /// The name of the combo/list box form field.
        /// </param>
        /// <param name="font">
        /// The font data as a byte array.
        /// </param>
        /// <param name="isVertical">
        /// If true, use vertical fonts.
        /// </param>
        public void qseowt(
            string fieldName,
            byte[] font,
            bool isVertical = false)
        {
            this.client.SetFormFont(documentId, fieldName, font, isVertical);
        }

        /// <summary>
        /// Disables the default glyph-rendering font fallback mechanism for form fields, which may occasionally result
        /// in low resolution renders.
        /// </summary>
        public void qseowu()
        {
            this.client.DisableFormFontFallback(this.documentId);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Fixed seed XORed with each field hash; the result does not depend on field order,
            // and an empty collection always hashes to 1124.
            var hash = 1124;

            var elements = this.Select(getField => getField.GetHashCode());

            foreach (var h in elements)
            {
                hash ^= h;
            }

            return hash;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Retrieves the first form field whose name or identifier matches the specified string.
        /// </summary>
        /// <param name="name">
        /// The name or identifier of the form field to locate.
        /// </param>
        /// <returns>
        /// The form field with the specified name or identifier.
        /// </returns>
        /// <exception cref="orrask">
        /// Thrown when no form field matching the specified name exists.
        /// </exception>
        public orrbgl qseowv(
            string name)
        {
            // The name is trimmed, and each candidate is trimmed too, so leading or trailing
            // spaces never affect a match. A null name throws here.
            var searchText = name.Trim();

            // Exact matches on yhvjbh are tried first, then exact matches on Name, and only then
            // prefix matches in the same order, so an exact hit always wins over a prefix hit.
            var field = this.FirstOrDefault(
                getField => getField.yhvjbh.Trim() == searchText);

            if (field != null)
            {
                return field;
            }

            field = this.FirstOrDefault(
                getField => getField.Name.Trim() == searchText);

            if (field != null)
            {
                return field;
            }

            // fuzzy search

            field = this.FirstOrDefault(
                getField => getField.yhvjbh.Trim().StartsWith(searchText));

            if (field != null)
            {
                return field;
            }

            field = this.FirstOrDefault(
                getField => getField.Name.Trim().StartsWith(searchText));

            if (field != null)
            {
                return field;
            }

            throw new orrask($"Could not locate any form fields with the name: {name}");
        }

        /// <summary>
        /// Searches for a form field by its internal qualified name.
        /// </summary>
        /// <param name="name">The internal qualified name of the field to find.</param>
        /// <returns>The form field matching the specified name.</returns>
        [Obsolete(
            "Please use FindFormField(). Alternatively, you may use LINQ in order "
            + "to locate a form."
        )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        public orrbgl qseoww(
            string name)
        {
            return this.qseowv(name);
        }

        /// <summary>
        /// Finds the first form field whose name matches <paramref name="type"/> and renames it to
        /// <paramref name="altLabel"/>.
        /// </summary>
        /// <param name="type">The name of the form field to find.</param>
        /// <param name="altLabel">The new name of the form field.</param>
        /// <returns>The matching form field.</returns>
        [Obsolete(
            "Please use the newer Form API in combination with LINQ to locate "
            + "a form."
        )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        public orrbgl qseowx(
            string type,
            string altLabel)
        {
            // First throws when no field has that name, and Name is matched only exactly, never by
            // prefix.
            var field = this.First(
                getField => getField.Name.Trim() == type.Trim());
            field.Name = altLabel;
            return field;
        }

        /// <inheritdoc />
        public new void Add(orrbgl field)
        {
            // The engine registers the field first and returns its object number; it is stored
            // before the field joins the collection.
            field.ObjNum = (uint)this.client.AddFormField(this.documentId, field);

            // Set document ID
            field.DocumentId = this.documentId;

            base.Add(field);
        }

        /// <summary>
        /// Adds a form field directly to the collection based upon its ID reference without subsequently calling the
        /// underlying form API (for example via FormFillInterface).
        /// </summary>
        /// <param name="field">The form field to add.</param>
        internal void qseows(
            orrbgl field)
        {
            base.Add(field);
        }

        /// <inheritdoc />
        public new void RemoveAt(int index)
        {
            // Routed through Remove so removal by index also unregisters the field from the
            // engine.
            this.Remove(this[index]);
        }

        /// <inheritdoc />
        public new bool Remove(orrbgl field)
        {
            // The engine drops the field before its DocumentId is cleared, since the call takes
            // the document ID separately.
            this.client.RemoveFormField(this.documentId, field);

            // Remove document ID
            field.DocumentId = null;

            return base.Remove(field);
        }

        /// <inheritdoc />
        public new void Clear()
        {
            // Every field is removed from the engine one by one, and base.Clear runs only after
            // the loop, so the collection is not changed while it is being enumerated.
            foreach (var field in this)
            {
                this.client.RemoveFormField(this.documentId, field);

                // Remove document ID
                field.DocumentId = null;
            }

            base.Clear();
        }

        /// <inheritdoc />
        new public bool IsReadOnly => false;
    }
}
