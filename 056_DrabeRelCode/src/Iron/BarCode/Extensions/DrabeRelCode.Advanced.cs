namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Immutable snapshot of license fields, filled once through the constructor and exposed only
    /// through read-only properties.
    /// </summary>
    internal class LicenseDetails {
        private readonly string key;
        private readonly string name;
        private readonly string product;
        private readonly System.DateTime expiry;
        private readonly string edition;
        private readonly string company;
        private readonly bool isValid;
        /// <summary>
        /// Takes name, product, company and edition before key and expiry; the field assignments
        /// below follow a different order, so callers must match this parameter order rather than
        /// the field order.
        /// </summary>
        internal LicenseDetails(
        string name,
        string product,
        string company,
        string edition,
        string key,
        System.DateTime expiry,
        bool isValid
        ) {
            this.name = name;
            this.product = product;
            this.company = company;
            this.edition = edition;
            this.expiry = expiry;
            this.key = key;
            this.isValid = isValid;
        }
        /// <summary>
        /// Returns one shared instance, not a fresh object per call, so every caller that asks for
        /// Empty gets the same reference.
        /// </summary>
        internal static LicenseDetails Empty {
            get {
                return empty;
            }
        }
        /// <summary>
        /// Builds the text from one format string and an array of alternating label and value
        /// pairs, each label looked up by id, in this order: validity, name, product, company,
        /// edition, expiry. The key is not part of the output.
        /// </summary>
        public override string ToString() {
            return string.Format(StringTable.Get(21236), new object[] { StringTable.Get(21079), IsValid, StringTable.Get(21097), Name, StringTable.Get(21115), Product, StringTable.Get(20995), Company, StringTable.Get(21039), Edition, StringTable.Get(21055), Expiry });
        }
        public string Key {
            get {
                return key;
            }
        }
        public string Name {
            get {
                return name;
            }
        }
        public string Product {
            get {
                return product;
            }
        }
        public System.DateTime Expiry {
            get {
                return expiry;
            }
        }
        public string Edition {
            get {
                return edition;
            }
        }
        public string Company {
            get {
                return company;
            }
        }
        public bool IsValid {
            get {
                return isValid;
            }
        }
        /// <summary>
        /// The shared placeholder has every string null, expiry at DateTime.MinValue and IsValid
        /// false. Code reading Empty must be ready for null strings.
        /// </summary>
        internal static readonly LicenseDetails empty = new LicenseDetails(null, null, null,null,null, System.DateTime.MinValue, false);
    }
    /// <summary>
    /// Stores a page's size both in points and in millimetres, plus an orientation and an integer
    /// kind. Every setter is private, so values are fixed by the constructor that was used.
    /// </summary>
    internal class PageSize : PageSizeBase {
        private double widthMm;
        private double heightMm;
        private double width;
        private PageOrientation orientation;
        private double height;
        private int kind;
        /// <summary>
        /// Leaves every field at its default, so Width and Height are 0 and the millimetre getters
        /// fall back to converting those zeros.
        /// </summary>
        internal PageSize() {}
        /// <summary>
        /// Takes height before width, the reverse of the other constructors. Only points are
        /// stored, so WidthMm and HeightMm are later derived from Width and Height.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PageSize(
        int kind,
        double height,
        double width,
        PageOrientation orientation
        ) {
            Kind = kind;
            Width = width;
            Height = height;
            Orientation = orientation;
        }
        /// <summary>
        /// Stores both unit systems exactly as given, with no check that the point and millimetre
        /// values agree.
        /// </summary>
        internal PageSize(
        double width,
        double height,
        double widthMm,
        double heightMm,
        PageOrientation orientation
        ) {
            Width = width;
            Height = height;
            WidthMm = widthMm;
            HeightMm = heightMm;
            Orientation = orientation;
        }
        /// <summary>
        /// Treats the millimetre values as the source and derives the point values with
        /// UnitConverter, so both units describe the same size from the start.
        /// </summary>
        internal PageSize(
        double widthMm,
        double heightMm,
        PageOrientation orientation
        ) {
            WidthMm = widthMm;
            HeightMm = heightMm;
            Width = UnitConverter.MillimetersToPoints(WidthMm);
            Height = UnitConverter.MillimetersToPoints(HeightMm);
            Orientation = orientation;
        }
        internal PageSize(
        double widthMm,
        double heightMm,
        PageOrientation orientation,
        int kind
        ) {
            // Points are computed from the millimetre values just stored, the same way as in the
            // three-argument constructor.
            WidthMm = widthMm;
            HeightMm = heightMm;
            Width = UnitConverter.MillimetersToPoints(WidthMm);
            Height = UnitConverter.MillimetersToPoints(HeightMm);
            Orientation = orientation;
        }
        public double Width {
            get {
                return width;
            }
            private set {
                width = value;
            }
        }
        public PageOrientation Orientation {
            get {
                return orientation;
            }
            private set {
                orientation = value;
            }
        }
        /// <summary>
        /// Returns the stored millimetre width only when it is greater than zero, otherwise
        /// converts Width from points.
        /// </summary>
        public double WidthMm {
            get {
                // The test is written as "not greater than zero", so zero, negative values and NaN
                // all take the conversion path.
                if( !(widthMm > 0d) ) {
                    return UnitConverter.PointsToMillimeters(Width);
                }
                return widthMm;
            }
            private set {
                widthMm = value;
            }
        }
        /// <summary>
        /// Same fallback as WidthMm: when the stored value is zero, negative or NaN, the result is
        /// Height converted from points.
        /// </summary>
        public double HeightMm {
            get {
                if( !(heightMm > 0d) ) {
                    return UnitConverter.PointsToMillimeters(Height);
                }
                return heightMm;
            }
            private set {
                heightMm = value;
            }
        }
        public double Height {
            get {
                return height;
            }
            private set {
                height = value;
            }
        }
        public int Kind {
            get {
                return kind;
            }
            private set {
                kind = value;
            }
        }
    }
    /// <summary>
    /// Dictionary-style view of one document's metadata. Every read and write goes straight to the
    /// client for the stored document id, and nothing is cached here.
    /// </summary>
    internal class MetadataDictionary {
        private readonly IronSoftware.IPdfDocumentId documentId;
        private PdfClient client;
        /// <summary>
        /// Filled by Ninject property injection, or by PdfMetadata when its own Client is set. It
        /// must be set before the indexer, Add or Remove is used, or those calls throw a
        /// NullReferenceException.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][Ninject.Inject]
        public PdfClient Client {
            get {
                return client;
            }
            set {
                client = value;
            }
        }
        /// <summary>
        /// Rejects a null document id at once, so every later client call has an id to pass on.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MetadataDictionary(
        IronSoftware.IPdfDocumentId documentId
        ) {
            if( (object)documentId == null ) {
                throw new System.ArgumentNullException(StringTable.Get(20952), StringTable.Get(20974));
            }
            this.documentId = documentId;
        }
        /// <summary>
        /// The getter returns whatever GetMetadata gives for the key. The setter and Add both go
        /// through SetMetadata, so they act the same for a given key and value.
        /// </summary>
        public string this[string key] {
            get {
                return Client.GetMetadata(documentId, key);
            }
            set {
                Client.SetMetadata(documentId, key, value);
            }
        }
        public void Add(string key, string value) {
            Client.SetMetadata(documentId, key, value);
        }
        /// <summary>
        /// The result is true whenever RemoveMetadataKey returns without throwing; any exception
        /// from that call passes through to the caller.
        /// </summary>
        public bool Remove(string key) {
            Client.RemoveMetadataKey(documentId, key);
            return true;
        }
    }
    /// <summary>
    /// Typed access to a document's standard metadata entries. Each property reads or writes one
    /// entry through the client, and dates are converted to and from PDF date strings with
    /// PdfDateConverter.
    /// </summary>
    internal class PdfMetadata {
        private readonly IronSoftware.IPdfDocumentId documentId;
        private PdfClient client;
        private readonly MetadataDictionary customProperties;
        /// <summary>
        /// Setting the client also hands it to the custom-properties dictionary, so both objects
        /// talk to the same client. The dictionary already exists by then, because the constructor
        /// creates it.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][Ninject.Inject]
        public PdfClient Client {
            get {
                return client;
            }
            set {
                client = value;
                customProperties.Client = value;
            }
        }
        private readonly PdfDateConverter dateConverter = new PdfDateConverter();
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PdfMetadata(
        IronSoftware.IPdfDocumentId documentId
        ) {
            // The null check runs before the custom-properties dictionary is built, which would
            // otherwise raise its own ArgumentNullException for the same id.
            if( (object)documentId == null ) {
                throw new System.ArgumentNullException(StringTable.Get(20899), StringTable.Get(20900));
            }
            this.documentId = documentId;
            // Both objects keep the same document id, so custom properties and the standard
            // entries refer to the same document.
            customProperties = new MetadataDictionary(documentId);
        }
        public string Author {
            get {
                return Client.GetMetadata(documentId, StringTable.Get(20845));
            }
            set {
                Client.SetMetadata(documentId, StringTable.Get(20857), value);
            }
        }
        /// <summary>
        /// The getter parses the stored text and returns local time, or DateTime.MinValue when
        /// parsing fails. The setter stores the value formatted as a PDF date.
        /// </summary>
        public System.DateTime CreationDate {
            get {
                return GetDate(StringTable.Get(20763));
            }
            set {
                string text = dateConverter.ToPdfDate(value);
                Client.SetMetadata(documentId, StringTable.Get(20783), text);
            }
        }
        /// <summary>
        /// Works like CreationDate: parsed and converted to local time on read, formatted as a PDF
        /// date on write.
        /// </summary>
        public System.DateTime ModifiedDate {
            get {
                return GetDate(StringTable.Get(20675));
            }
            set {
                string text = dateConverter.ToPdfDate(value);
                Client.SetMetadata(documentId, StringTable.Get(20709), text);
            }
        }
        public string Creator {
            get {
                return Client.GetMetadata(documentId, StringTable.Get(20726));
            }
            set {
                Client.SetMetadata(documentId, StringTable.Get(20631), value);
            }
        }
        public MetadataDictionary CustomProperties {
            get {
                return customProperties;
            }
        }
        public string Keywords {
            get {
                return Client.GetMetadata(documentId, StringTable.Get(20640));
            }
            set {
                Client.SetMetadata(documentId, StringTable.Get(20563), value);
            }
        }
        public string Producer {
            get {
                return Client.GetMetadata(documentId, StringTable.Get(20489));
            }
            set {
                Client.SetMetadata(documentId, StringTable.Get(20523), value);
            }
        }
        public string Subject {
            get {
                return Client.GetMetadata(documentId, StringTable.Get(20533));
            }
            set {
                Client.SetMetadata(documentId, StringTable.Get(22522), value);
            }
        }
        public string Title {
            get {
                return Client.GetMetadata(documentId, StringTable.Get(22404));
            }
            set {
                Client.SetMetadata(documentId, StringTable.Get(22432), value);
            }
        }
        /// <summary>
        /// Reads the raw entry, then parses it. Any exception from parsing or from ToLocalTime is
        /// caught here, so callers never see a parse failure.
        /// </summary>
        private System.DateTime GetDate(string key) {
            string text = Client.GetMetadata(documentId, key);
            try {
                System.DateTime date = dateConverter.FromPdfDate(text);
                // The parsed value is turned into local time, so callers get the machine's local
                // clock time.
                return date.ToLocalTime();
            } catch( System.Exception e ) {
                // The log message carries the key, the raw text and the document id, and the
                // method then returns DateTime.MinValue. Callers can therefore treat MinValue as
                // "missing or unreadable".
                IronSoftware.Logger.Log(string.Format(StringTable.Get(22348), (object)key, (object)text, (object)documentId), e, System.ConsoleColor.DarkRed);
                return System.DateTime.MinValue;
            }
        }
        /// <summary>
        /// Returns the key list exactly as the client builds it.
        /// </summary>
        public System.Collections.Generic.List<string> GetMetadataKeys() {
            return Client.GetMetadataKeys(documentId);
        }
        public void RemoveMetadata(string key) {
            Client.RemoveMetadataKey(documentId, key);
        }
        public System.Collections.Generic.Dictionary<string, string> GetMetadataDictionary() {
            return Client.GetMetadataDict(documentId);
        }
        /// <summary>
        /// Passes the whole dictionary to the client in one call instead of setting each entry
        /// separately.
        /// </summary>
        public void SetMetadataDictionary(System.Collections.Generic.Dictionary<string, string> metadata) {
            Client.SetMetadataDict(documentId, metadata);
        }
    }
    /// <summary>
    /// Managed copy of one form field read from a native record, or built directly from values.
    /// Properties have private setters, so the object is fixed once constructed.
    /// </summary>
    internal class FormFieldInfo {
        private uint id;
        private bool readOnly;
        private string name;
        private FormFieldType type;
        private uint flags;
        public uint Id {
            get {
                return id;
            }
            private set {
                id = value;
            }
        }
        public bool ReadOnly {
            get {
                return readOnly;
            }
            private set {
                readOnly = value;
            }
        }
        public string Name {
            get {
                return name;
            }
            private set {
                name = value;
            }
        }
        public FormFieldType Type {
            get {
                return type;
            }
            private set {
                type = value;
            }
        }
        public uint Flags {
            get {
                return flags;
            }
            private set {
                flags = value;
            }
        }
        /// <summary>
        /// Copies the native struct out of unmanaged memory at the pointer, then converts its
        /// fields. The pointer must point to memory laid out like NativeFormField.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal FormFieldInfo(
        nint pointer
        ) {
            FormFieldInfo.NativeFormField native = System.Runtime.InteropServices.Marshal.PtrToStructure<FormFieldInfo.NativeFormField>(pointer);
            Id = native.Id;
            // The native flag is an int: Convert.ToBoolean gives false for 0 and true for any
            // other value, for example 1 or -1.
            ReadOnly = System.Convert.ToBoolean(native.ReadOnly);
            Name = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Name);
            // The cast is not range-checked, so a native code outside the enum's named values is
            // kept as a raw numeric FormFieldType.
            Type = (FormFieldType)native.Type;
            Flags = native.Flags;
        }
        /// <summary>
        /// Converts the fields the same way as the pointer constructor, but from a struct the
        /// caller has already marshalled, so it skips the PtrToStructure copy.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal FormFieldInfo(ref FormFieldInfo.NativeFormField native) {
            Id = native.Id;
            ReadOnly = System.Convert.ToBoolean(native.ReadOnly);
            Name = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Name);
            Type = (FormFieldType)native.Type;
            Flags = native.Flags;
        }
        /// <summary>
        /// Builds a field from managed values. Flags default to 0 when left out, and name is stored
        /// as given, null included.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public FormFieldInfo(
        uint id,
        bool readOnly,
        string name,
        FormFieldType type,
        uint flags = 0u
        ) {
            Id = id;
            ReadOnly = readOnly;
            Name = name;
            Type = type;
            Flags = flags;
        }
        /// <summary>
        /// Formats the five values in a fixed order, Id, ReadOnly, Name, Type, Flags, into one
        /// looked-up format string.
        /// </summary>
        public override string ToString() {
            return string.Format(StringTable.Get(22298), new object[5] {
                Id,
                ReadOnly,
                Name,
                Type,
                Flags
            });
        }
        /// <summary>
        /// Field order and types must match the native record, because PtrToStructure maps fields
        /// by position using the struct's default sequential layout. Name is a pointer to a native
        /// string, not managed text.
        /// </summary>
        [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal struct NativeFormField {
            public uint Id;
            public int ReadOnly;
            public nint Name;
            public int Type;
            public uint Flags;
        }
    }
    /// <summary>
    /// Outline entry whose Text, Hierarchy, PageIndex and ParentText can be changed after creation.
    /// The navigation members are readonly and can only be read.
    /// </summary>
    [System.ComponentModel.Browsable(false)][System.ComponentModel.Bindable(false)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class Bookmark : IBookmark {
        private readonly IBookmarkCollection children;
        private readonly BookmarkDestination destination;
        private readonly IBookmark nextBookmark;
        private readonly IBookmark previousBookmark;
        private string text;
        private string hierarchy;
        private int pageIndex;
        private readonly IBookmark parent;
        private readonly IBookmarkCollection siblings;
        private string parentText;
        public IBookmarkCollection Children {
            get {
                return children;
            }
        }
        public BookmarkDestination Destination {
            get {
                return destination;
            }
        }
        public IBookmark NextBookmark {
            get {
                return nextBookmark;
            }
        }
        public IBookmark PreviousBookmark {
            get {
                return previousBookmark;
            }
        }
        public string Text {
            get {
                return text;
            }
            set {
                text = value;
            }
        }
        public string Hierarchy {
            get {
                return hierarchy;
            }
            set {
                hierarchy = value;
            }
        }
        public int PageIndex {
            get {
                return pageIndex;
            }
            set {
                pageIndex = value;
            }
        }
        public IBookmark Parent {
            get {
                return parent;
            }
        }
        public IBookmarkCollection Siblings {
            get {
                return siblings;
            }
        }
        public string ParentText {
            get {
                return parentText;
            }
            set {
                parentText = value;
            }
        }
        public Bookmark() {}
    }
    /// <summary>
    /// Turns native annotation records into managed objects, picking the subclass from the record's
    /// type code.
    /// </summary>
    internal class AnnotationFactory {
        /// <summary>
        /// Copies the record out of unmanaged memory first, so the native buffer is not read again
        /// after this call.
        /// </summary>
        public static Annotation FromPointer(nint pointer) {
            NativeAnnotation native = System.Runtime.InteropServices.Marshal.PtrToStructure<NativeAnnotation>(pointer);
            return FromNative(native);
        }
        /// <summary>
        /// Only Text, Link and FreeText records are supported. Each gets its own subclass, which
        /// reads the extra string field for that kind.
        /// </summary>
        public static Annotation FromNative(NativeAnnotation native) {
            Annotation annotation;
            switch( (AnnotationKind)native.Type ) {
            case AnnotationKind.Text: annotation = new TextAnnotation(native); break;
            case AnnotationKind.Link: annotation = new LinkAnnotation(native); break;
            case AnnotationKind.FreeText: annotation = new FreeTextAnnotation(native); break;
            // Any other type code throws NotSupportedException rather than returning a generic
            // annotation.
            default: throw new System.NotSupportedException();
            }
            return annotation;
        }
        public AnnotationFactory() {}
    }
    /// <summary>
    /// Common geometry and text for every annotation kind. Values come from either a native record
    /// or managed arguments, and are fixed after construction.
    /// </summary>
    internal abstract class Annotation {
        private AnnotationKind kind;
        private double x;
        private double y;
        private double width;
        private double height;
        private string subject;
        private string contents;
        public AnnotationKind Kind {
            get {
                return kind;
            }
            private set {
                kind = value;
            }
        }
        public double X {
            get {
                return x;
            }
            private set {
                x = value;
            }
        }
        public double Y {
            get {
                return y;
            }
            private set {
                y = value;
            }
        }
        public double Width {
            get {
                return width;
            }
            private set {
                width = value;
            }
        }
        public double Height {
            get {
                return height;
            }
            private set {
                height = value;
            }
        }
        public string Subject {
            get {
                return subject;
            }
            private set {
                subject = value;
            }
        }
        public string Contents {
            get {
                return contents;
            }
            private set {
                contents = value;
            }
        }
        /// <summary>
        /// Copies kind and geometry directly and turns native string pointers into managed strings.
        /// Unlike the managed constructor, this path does not replace null results with empty
        /// strings.
        /// </summary>
        internal Annotation(
        NativeAnnotation native
        ) {
            Kind = (AnnotationKind)native.Type;
            X = native.X;
            Y = native.Y;
            Width = native.Width;
            Height = native.Height;
            Contents = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Contents);
            Subject = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Contents);
        }
        /// <summary>
        /// Integer coordinates are widened to double for storage, for example x = 10 is stored as
        /// 10.0.
        /// </summary>
        internal Annotation(
        AnnotationKind kind,
        int x,
        int y,
        int width,
        int height,
        string contents,
        string subject
        ) {
            Kind = kind;
            X = x;
            Y = y;
            Width = width;
            Height = height;
            // Null text becomes string.Empty, so annotations built this way never return null for
            // Contents or Subject.
            Contents = contents ?? string.Empty;
            Subject = subject ?? string.Empty;
        }
    }
    /// <summary>
    /// Adds a title, read from the native title pointer or given as an argument, on top of the
    /// shared annotation fields.
    /// </summary>
    internal class TextAnnotation : Annotation {
        private string title;
        public string Title {
            get {
                return title;
            }
            private set {
                title = value;
            }
        }
        internal TextAnnotation(
        NativeAnnotation native
        ) : base(native) {
            Title = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Title);
        }
        public TextAnnotation(
        int x,
        int y,
        int width,
        int height,
        string contents,
        string subject,
        string title
        ) : base(AnnotationKind.Text, x, y, width, height, contents, subject) {
            // As in the base constructor, a null title becomes an empty string.
            Title = title ?? string.Empty;
        }
    }
    /// <summary>
    /// Adds a link target, read from the native URL pointer or given as an argument.
    /// </summary>
    internal class LinkAnnotation : Annotation {
        private string url;
        public string Url {
            get {
                return url;
            }
            private set {
                url = value;
            }
        }
        internal LinkAnnotation(
        NativeAnnotation native
        ) : base(native) {
            Url = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Url);
        }
        public LinkAnnotation(
        int x,
        int y,
        int width,
        int height,
        string contents,
        string subject,
        string url
        ) : base(AnnotationKind.Link, x, y, width, height, contents, subject) {
            // A null url becomes an empty string, so Url is never null on this path.
            Url = url ?? string.Empty;
        }
    }
    /// <summary>
    /// Adds the free-text body, read from the native text pointer or given as an argument.
    /// </summary>
    internal class FreeTextAnnotation : Annotation {
        private string text;
        public string Text {
            get {
                return text;
            }
            private set {
                text = value;
            }
        }
        internal FreeTextAnnotation(
        NativeAnnotation native
        ) : base(native) {
            Text = IronSoftware.Pdfium.StringMarshaler.PointerToString(native.Text);
        }
        public FreeTextAnnotation(
        int x,
        int y,
        int width,
        int height,
        string contents,
        string subject,
        string text
        ) : base(AnnotationKind.FreeText, x, y, width, height, contents, subject) {
            // A null text argument becomes an empty string.
            Text = text ?? string.Empty;
        }
    }
    /// <summary>
    /// Looks up text by integer id from a table loaded once from an embedded resource. Get goes
    /// through the single Store instance, which reads the whole table the first time it is used.
    /// </summary>
    internal sealed class StringTable {
        /// <summary>
        /// An id that is not in the table makes the dictionary lookup throw KeyNotFoundException.
        /// Callers must pass ids that exist in the loaded resource.
        /// </summary>
        public static string Get(int id) {
            return StringTable.Store.Instance.Lookup(id);
        }
        /// <summary>
        /// Walks the characters from last to first and XORs each one with 113 and with the seed.
        /// Applying the same seed twice gives back the input.
        /// </summary>
        public static string Decode(int seed) {
            char[] chars = "".ToCharArray();
            int index = chars.Length;
            while( (index -= 1) >= 0 ) {
                chars[index] = (char)(chars[index] ^ 113 ^ seed);
            }
            return new string(chars);
        }
        public StringTable() {}
        private delegate string DecodeHandler(int seed);
        /// <summary>
        /// Holds the loaded table. Creating the instance reads the resource, so the first call to
        /// Get pays the loading cost.
        /// </summary>
        private sealed class Store {
            /// <summary>
            /// Declared before Instance on purpose: static fields are initialized in textual order,
            /// and the Store constructor calls this delegate. If the order were swapped, the
            /// delegate would still be null when the constructor runs.
            /// </summary>
            private static readonly StringTable.DecodeHandler decoder = new StringTable.DecodeHandler(StringTable.Decode);
            public static readonly StringTable.Store Instance = new StringTable.Store();
            private System.Collections.Generic.Dictionary<int, string> strings;

            private Store() {
                // Finds the resource in the assembly that defines Store, using the name produced
                // by the decoder with seed 0, and unpacks it into a memory stream before reading.
                System.IO.MemoryStream stream = ResourceUnpacker.Unpack(System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(StringTable.Store)).Assembly.GetManifestResourceStream(decoder.Invoke(0)));
                long length = stream.Length;
                System.IO.BinaryReader reader = new System.IO.BinaryReader((System.IO.Stream)stream);
                strings = new System.Collections.Generic.Dictionary<int, string>();
                // Reads length-prefixed strings with BinaryReader.ReadString until the stream
                // ends. A truncated final entry would make ReadString throw EndOfStreamException.
                while( stream.Position < length )
                {
                    // Arguments are evaluated left to right, so the key comes from the stream
                    // position before the string is read. Each id depends on where its string
                    // starts in the resource, and two entries mapping to the same key would make
                    // Add throw.
                    strings.Add(((int)stream.Position + 38) ^ 11211, reader.ReadString());
                }
            }

            /// <summary>
            /// Plain dictionary indexer, so an unknown id throws instead of returning null.
            /// </summary>
            public string Lookup(int id) {
                return strings[id];
            }
        }
    }
}
