/*
 * Wraps the form fields of one document, identified by a document object and an id, in an
 * observable collection. The native constructor copies an array of field pointers, wraps each one
 * in a dobuhm and picks a concrete field class from its type string and flags. Fields whose type
 * matches none of the four strings are left out. Add, Remove, RemoveAt and Clear update the
 * document through AddFormField and RemoveFormField before changing the list, while LocalAdd
 * changes only the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal class FormFieldCollection : ObservableCollection<dobuim>, dobuin
    {
        /// <summary>
        /// Owning document and its id, passed to every AddFormField and RemoveFormField call so
        /// list changes reach the document.
        /// </summary>
        private readonly dobujd document;
        private readonly IronSoftware.hpb documentId;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        internal FormFieldCollection(dobujd document, IronSoftware.hpb documentId, IntPtr fieldPointers, int fieldCount, bool freePointers = true)
        {
            this.document = document;
            this.documentId = documentId;
            // A zero count or null pointer returns at once, which also skips the free call at the
            // end.
            if (fieldCount == 0 || fieldPointers == IntPtr.Zero) return;
            IntPtr[] pointers = new IntPtr[fieldCount];
            // Copies fieldCount pointer-sized entries, so the count must not exceed the length of
            // the native array.
            System.Runtime.InteropServices.Marshal.Copy(fieldPointers, pointers, 0, fieldCount);
            for (int i = 0; i < fieldCount; i += 1)
            {
                var nativeField = new dobuhm(documentId, pointers[i]);
                // Each field gets the owning document before its type and flags are read.
                nativeField.yimwdz = document;
                dobuim formField = null;
                string fieldType = nativeField.wndmsx;
                if (fieldType == dobulm.cqlxam(58986))
                {
                    formField = new dobuir((dobuii)nativeField);
                }
                else if (fieldType == dobulm.cqlxam(58991))
                {
                    formField = new dobuig((dobuii)nativeField);
                }
                else if (fieldType == dobulm.cqlxam(58992))
                {
                    // Within this type, the Radio flag wins over ComboBox. A combo box becomes
                    // dobuio only if its first wndmst entry has a non-blank jipqdx; an empty list
                    // or a blank value falls through to dobuif, as does any other flag set.
                    if (nativeField.wndmsw.HasFlag(dobuiy.Radio))
                    {
                        formField = new dobuip((dobuii)nativeField);
                    }
                    else if (nativeField.wndmsw.HasFlag(dobuiy.ComboBox) && !string.IsNullOrWhiteSpace(nativeField.wndmst.FirstOrDefault()?.jipqdx))
                    {
                        formField = new dobuio((dobuii)nativeField);
                    }
                    else
                    {
                        formField = new dobuif((dobuii)nativeField);
                    }
                }
                else if (fieldType == dobulm.cqlxam(58996))
                {
                    formField = new dobuiq((dobuii)nativeField);
                }
                if (formField != null) base.Add(formField);
            }
            // Freed once, after every pointer has been wrapped; with freePointers false the caller
            // keeps ownership of the array.
            if (freePointers) IronSoftware.Pdfium.PdfiumInterop.FreeBytes(fieldPointers, dobuln.cqlxap(1));
        }
        /// <summary>
        /// Uses LocalAdd so copied fields are not added to the document a second time.
        /// </summary>
        internal FormFieldCollection(dobujd document, IronSoftware.hpb documentId, dobuin fields)
        {
            this.document = document;
            this.documentId = documentId;
            foreach (var field in fields) LocalAdd(field);
        }
        public override int GetHashCode()
        {
            int hash = dobuln.cqlxap(1089);
            // XOR of all field hashes onto a seed, so order does not matter and two fields with
            // equal hashes cancel; hashes 5 and 5 leave just the seed.
            foreach (var fieldHash in this.Select(field => field.GetHashCode())) hash = hash ^ fieldHash;
            return hash;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public dobuim FindFormField(string name)
        {
            // Matches on wndmsy first and then on Name, both trimmed and compared exactly. A null
            // name throws on Trim once a candidate is tested, and no match throws dobtvj with the
            // name in its message.
            dobuim field = this.FirstOrDefault(candidate => candidate.wndmsy.Trim() == name.Trim());
            if (field != null) return field;
            field = this.FirstOrDefault(candidate => candidate.Name.Trim() == name.Trim());
            if (field != null) return field;
            throw new dobtvj(dobulm.cqlxam(59000) + name + dobulm.cqlxam(59054));
        }
        [Obsolete("Please use FindFormField(). Alternatively, you may use LINQ in order to locate a form.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        public dobuim FindFormFieldByPartialName(string name) => FindFormField(name);
        [Obsolete("Please use the newer Form API in combination with LINQ to locate a form.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Bindable(false)]
        public dobuim FindFormFieldAndSetName(string name, string newName)
        {
            // Compares only Name, not wndmsy, and First throws InvalidOperationException when
            // nothing matches.
            var field = this.First(candidate => candidate.Name.Trim() == name.Trim());
            field.Name = newName;
            return field;
        }

        public new void Add(dobuim field)
        {
            // The document assigns the object number, which is stored on the field along with this
            // collection's id before the local add.
            field.ObjNum = (uint)document.AddFormField(documentId, field);
            field.DocumentId = documentId;
            base.Add(field);
        }

        internal void LocalAdd(dobuim field)
        {
            base.Add(field);
        }

        public new void RemoveAt(int index)
        {
            // Goes through Remove so the document drops the field too.
            Remove(this[index]);
        }

        public new bool Remove(dobuim field)
        {
            // The document removal and the DocumentId reset run even if the field is not in this
            // list; the return value only reports the local removal.
            document.RemoveFormField(documentId, field);
            field.DocumentId = null;
            return base.Remove(field);
        }

        public new void Clear()
        {

            // The loop only updates the document and the fields, leaving the list unchanged; the
            // list is emptied afterwards so the enumeration stays valid.
            foreach (var field in this)
            {
                document.RemoveFormField(documentId, field);
                field.DocumentId = null;
            }
            base.Clear();
        }

        public new bool IsReadOnly => dobuln.cqlxap(1) == 1;
    }
}
