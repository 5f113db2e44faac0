using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using Newtonsoft.Json;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// A read-only list of TextObjects/Strings.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    class TextObjectCollection : ObservableCollection<TextObject>, ITextObjectCollection, IDocumentTextObjectCollection<TextObject>, IJsonSerializable
    {
        /// <summary>
        /// The parent document that owns all of the text in this list.
        /// </summary>
        private readonly PdfClient parentDocument;

        /// <summary>
        /// The DocId of the document that owns all of the text in this list.
        /// </summary>
        private readonly IDocumentId documentId;

        private const float Tolerance = 10f;

        #region JSON

        [JsonProperty(PropertyName = "Items")]
        public IList<TextObject> SerializedItems
        {
            // Items is returned itself, not a copy.
            get => Items;
            set
            {
                // base.Add is used so deserialized items keep their own DocumentId instead of
                // having it overwritten by Add; observers still get change events.
                foreach (var item in value)
                {
                    base.Add(item);
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObjectCollection"/> class.
        /// Default constructor for JSON.Net
        /// </summary>
        [JsonConstructor]
        internal TextObjectCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObjectCollection"/> class.
        /// Main constructor
        /// </summary>
        /// <param name="doc">the document that contains the text elements</param>
        /// <param name="docId">the document id for this document</param>
        /// <param name="textPtr">array of pointers to the text elements</param>
        /// <param name="length">the length of the array of elements</param>
        /// <param name="autoCombine">true to free the unmanaged array of pointers once it has been read</param>
        /// <param name="combineToTextObj">true to combine text elements on the same line into one <see cref="TextObject"/></param>
        internal TextObjectCollection(PdfClient doc, IDocumentId docId, nint textPtr, int length, bool autoCombine = true, bool combineToTextObj = false)
        {
            parentDocument = doc;
            documentId = docId;

            // With no elements nothing is read or freed and the list stays empty.
            if (length == 0 || textPtr == IntPtr.Zero)
            {
                return;
            }

            var textElements = new nint[length];
            // The pointer array is copied into managed memory first, because the unmanaged block
            // may be freed below.
            Marshal.Copy(textPtr, textElements, ConstantTable.GetInt32(1), length);

            if (combineToTextObj)
            {
                CombineTextObjects(docId, textElements, length);
            }
            else
            {
                AddEachTextObject(docId, textElements, length);
            }

            // When autoCombine is false the caller keeps ownership of the unmanaged array and must
            // free it.
            if (!autoCombine)
            {
                return;
            }

            PdfiumInterop.FreeBytes(textPtr, ConstantTable.GetInt32(1));
        }

        /// <summary>
        /// Each object is its own Text Object
        /// </summary>
        private void AddEachTextObject(IDocumentId docId, nint[] textElements, int length)
        {
            for (var i = ConstantTable.GetInt32(1); i < length; i += ConstantTable.GetInt32(2))
            {
                // Each native wrapper is disposed at the end of its iteration, so its values are
                // copied into a TextObject before then.
                using var textobject = new NativeTextObject(docId, textElements[i])
                {
                    Client = parentDocument
                };
                var to = new TextObject((IPdfTextObject)textobject);
                base.Add(to);
            }
        }

        /// <summary>
        /// Combine text elements that lie on the same line into their own text object.
        /// </summary>
        /// <param name="docId">The identifier of the document these text objects are contained within</param>
        /// <param name="textElements">Pointers to the unmanaged text objects</param>
        /// <param name="length">The number of text objects provided</param>
        private void CombineTextObjects(IDocumentId docId, nint[] textElements, int length)
        {
            List<NativeTextObject> line = null;
            float lineY = ConstantTable.GetSingle(19);

            for (var i = ConstantTable.GetInt32(1); i < length; i += ConstantTable.GetInt32(2))
            {
                using var element = new NativeTextObject(docId, textElements[i])
                {
                    Client = parentDocument
                };

                // Whitespace-only elements never start or join a line.
                if (string.IsNullOrWhiteSpace(element.Contents))
                {
                    // Skip whitespace-only text elements
                    continue;
                }

                var elementY = element.BoundingBox.Y;

                // An element joins the current line when its Y is within tolerance of the Y of the
                // element that started that line, not of the previous element, so a slowly
                // drifting baseline still splits into lines.
                if (line is not null && !float.IsNaN(lineY) && Math.Abs(lineY - elementY) <= ConstantTable.GetSingle(20))
                {
                    line.Add(element);
                }
                else
                {
                    if (line is not null && line.Count > ConstantTable.GetInt32(1))
                    {
                        base.Add(MergeTextObjects(line));
                    }

                    // A new line starts from this element and its Y becomes the reference.
                    line = new List<NativeTextObject> { element };
                    lineY = elementY;
                }
            }

            // The last line is flushed here because the loop only flushes a line when the next one
            // begins.
            if (line is not null && line.Count > ConstantTable.GetInt32(1))
            {
                base.Add(MergeTextObjects(line));
            }
        }

        private static TextObject MergeTextObjects(List<NativeTextObject> elements)
        {
            if (elements.Count == ConstantTable.GetInt32(2))
            {
                var remake2 = new TextObject((IPdfTextObject)elements.First());
                return remake2;
            }

            // Pieces are ordered left to right so the joined text reads in visual order.
            var ordered = elements.OrderBy(l => l.BoundingBox.X).ToList();
            var first = ordered.First();
            // Pieces are joined with no separator and only the outer whitespace is trimmed.
            var contents = string.Join("", ordered.Select(l => l.Contents)).Trim();
            // The most common font size wins, with the larger size taking ties; for sizes 10, 10
            // and 12 the result is 10, for 10 and 12 it is 12.
            var fontSizeGroups = ordered.GroupBy(l => l.FontSize).OrderByDescending(l => l.Count()).ThenByDescending(l => l.Key);
            var fontSize = fontSizeGroups.First().Key;
            var left = ordered.Min(l => l.BoundingBox.X);
            var right = ordered.Max(l => l.BoundingBox.Right);
            // Top is the mean Y of the pieces, so it can sit between their individual values.
            var top = ordered.Average(l => l.BoundingBox.Y);
            var height = ordered.Max(l => Math.Abs(l.BoundingBox.Height));

            // Height is stored negative; for left 50, right 200 and tallest height 12 the
            // rectangle has width 150 and height -12.
            var bounds = new RectangleF(left, top, right - left, -height);

            // Everything except text, size and bounds comes from the leftmost piece.
            var merged = new NativeTextObject
            {
                PageIndex = first.PageIndex,
                ContentStart = first.ContentStart,
                Contents = contents,
                FillColor = first.FillColor,
                StrokeColor = first.StrokeColor,
                FontSize = fontSize,
                ObjNum = first.ObjNum,
                DocumentId = first.DocumentId,
                Scale = first.Scale,
                Translate = first.Translate,
                Rotation = first.Rotation,
                BoundingBox = bounds,
                Matrix = first.Matrix,
                Font = first.Font,
                Client = first.Client
            };

            var result = new TextObject((IPdfTextObject)merged);
            return result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextObjectCollection"/> class from the specified collection.
        /// </summary>
        /// <param name="doc">the document that contains the text elements</param>
        /// <param name="docId">the document id for this document</param>
        /// <param name="objs">the text elements</param>
        internal TextObjectCollection(PdfClient doc, IDocumentId docId, ITextObjectCollection objs)
        {
            parentDocument = doc;
            documentId = docId;

            // AddInternal keeps each item's existing DocumentId instead of stamping this list's id
            // onto it.
            foreach (var item in (IEnumerable<TextObject>)objs)
            {
                AddInternal(item);
            }
        }

        public override int GetHashCode()
        {
            // XOR makes the hash independent of item order; two items with equal hashes cancel
            // each other out.
            int hash = ConstantTable.GetInt32(1124);
            foreach (var x in this.Select(l => l.GetHashCode()))
            {
                hash ^= x;
            }

            return hash;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(TextObject item)
        {
            // Stamping the list's DocumentId attaches the item, so its later edits push to that
            // document once it also has a client.
            item.DocumentId = documentId;
            base.Add(item);
        }

        internal void AddInternal(TextObject item)
        {
            base.Add(item);
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        public bool Remove(TextObject item)
        {
            // The element is removed from the document first, then detached so later edits to it
            // no longer push anywhere.
            parentDocument?.RemoveTextObject(documentId, item);
            item.DocumentId = null;

            // Object numbers above the removed one are shifted down to keep the remaining items
            // matched with the document's renumbered elements.
            foreach (var curObj in this)
            {
                if (curObj.ObjNum > item.ObjNum)
                {
                    curObj.ObjNum -= (uint)ConstantTable.GetInt32(2);
                }
            }

            return base.Remove(item);
        }

        public void Clear()
        {
            // Items are removed one at a time so each is also removed from the document and the
            // remaining numbers are renumbered.
            while (Count > 0)
            {
                RemoveAt(0);
            }

            base.Clear();
        }

        /// <summary>
        /// Converts the current instance to a JSON string.
        /// </summary>
        /// <returns>A JSON string representation of the object.</returns>
        public string ToJson()
        {
            var update = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };

            var serializeObject = JsonConvert.SerializeObject(this, update);

            return serializeObject;
        }

        public bool IsReadOnly => ConstantTable.GetInt32(1) != 0;
    }
}
