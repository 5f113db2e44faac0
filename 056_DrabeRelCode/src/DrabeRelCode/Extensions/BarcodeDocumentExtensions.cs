/*
 * Adds fluent extension methods that fill in a BarcodeDocument's metadata, headers, attachments
 * and sections, and that move a document to and from storage through a DocumentWriter. Each setter
 * checks its arguments, changes the document in place and returns the same instance typed as the
 * caller's own subclass, so calls can be chained. The section setters share one private helper
 * that finds the first section of the requested type or appends a new one with a random id, so
 * repeated calls edit that one section. Storage runs from the document to CreateWriter, which
 * resolves a factory for the document's runtime type and attaches the document as the writer's
 * source, then sets a Target and calls Write or TryRead.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DrabeRelCode;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Provides fluent extension methods for <see cref="BarcodeDocument"/> and <see cref="DocumentWriter"/>.
    /// </summary>
    internal static class BarcodeDocumentExtensions
    {
        /// <summary>
        /// Size argument for RandomId.Create. SetRandomId adds it to the prefix length, while
        /// attachment and section ids pass it unchanged.
        /// </summary>
        private const int RandomIdLength = 16;

        /// <summary>
        /// Clears the existing User-Agent items and sets the default item instead.
        /// </summary>
        public static TWriter SetUserAgent<TWriter>(this TWriter writer) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // Earlier items are removed, including those from the assembly overload or
            // AddToUserAgent, so the list ends with exactly the one fixed item added next.
            writer.UserAgent.Clear();
            writer.UserAgent.Add("DrabeRelcode/2020.12.2.0, DotNetBarcodeLibrary/3.0.3.23");

            return writer;
        }

        /// <summary>
        /// Adds the assembly's full name to the User-Agent and describes the application by the assembly's product, file version and description.
        /// </summary>
        /// <param name="writer">The document.</param>
        /// <param name="assembly">
        ///     The assembly to be used for populating the User-Agent
        /// </param>
        public static TWriter SetUserAgent<TWriter>(this TWriter writer, Assembly assembly) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));

            // The full name is appended and existing User-Agent items are kept, so calling this
            // twice adds the name twice.
            writer.UserAgent.Add(assembly.FullName);

            var products = (AssemblyProductAttribute[])assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // Without a product attribute the method returns after the User-Agent step and leaves
            // Application as it was.
            if (products == null || products.Length == 0)
                return writer;

            // A fresh ApplicationInfo replaces any existing Application completely, unlike
            // SetApplication, which edits the current instance; this method assigns no Vendor or
            // Url.
            var customItem = new ApplicationInfo();

            customItem.Name = products[0].Product;

            // Version and Description keep the new object's defaults when the matching attribute
            // is absent, and only the first attribute of each kind is read.
            if (assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false) is AssemblyFileVersionAttribute[] fileVersion && (fileVersion.Length > 0))
            {
                customItem.Version = fileVersion[0].Version;
            }

            if (assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false) is AssemblyDescriptionAttribute[] description && (description.Length > 0))
                customItem.Description = description[0].Description;

            writer.Application = customItem;

            return writer;
        }

        /// <summary>
        /// Parses <paramref name="item"/> and adds it to the User-Agent.
        /// </summary>
        public static TWriter AddToUserAgent<TWriter>(this TWriter writer, string item) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // Null is not checked here. The item is handed to UserAgentToken.Parse and only the
            // Value of the result is stored, so what gets added is the parsed form, not
            // necessarily the raw string.
            var baseString = UserAgentToken.Parse(item);

            writer.UserAgent.Add(baseString.Value);

            return writer;
        }

        /// <summary>
        /// Sets the document's id.
        /// </summary>
        public static TWriter SetId<TWriter>(this TWriter writer, string id) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (id == null)
                throw new ArgumentNullException(nameof(id));

            // Only null is rejected. Nothing compares the id with section or attachment ids.
            writer.Id = id;
            return writer;
        }

        /// <summary>
        /// Sets the document's id to a random id that starts with <paramref name="prefix"/>.
        /// </summary>
        public static TWriter SetRandomId<TWriter>(this TWriter writer, string prefix = "") where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (prefix == null)
                throw new ArgumentNullException(nameof(prefix));

            // The prefix length plus RandomIdLength is passed as the size, so the prefix "doc"
            // gives 3 + 16 = 19.
            writer.Id = RandomId.Create(prefix, prefix.Length + RandomIdLength);
            return writer;
        }

        /// <summary>
        /// Sets the document's title.
        /// </summary>
        public static TWriter SetTitle<TWriter>(this TWriter writer, string title) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (title == null)
                throw new ArgumentNullException(nameof(title));

            writer.Title = title;
            return writer;
        }

        /// <summary>
        /// Sets the date the document was created on.
        /// </summary>
        public static TWriter SetCreatedOn<TWriter>(this TWriter writer, DateTime? dateTime) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // Null is accepted and clears any date set earlier. The same holds for the modified
            // and published dates below.
            writer.CreatedOn = dateTime;
            return writer;
        }

        /// <summary>
        /// Sets the date the document was modified on.
        /// </summary>
        public static TWriter SetModifiedOn<TWriter>(this TWriter writer, DateTime? dateTime) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            writer.ModifiedOn = dateTime;
            return writer;
        }

        /// <summary>
        /// Sets the date the document was published on.
        /// </summary>
        public static TWriter SetPublishedOn<TWriter>(this TWriter writer, DateTime? dateTime) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            writer.PublishedOn = dateTime;
            return writer;
        }

        /// <summary>
        /// Describes the document's author.
        /// </summary>
        public static TWriter SetAuthor<TWriter>(this TWriter writer, string name, string email = null, string company = null, string url = null, byte[] image = null) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            // An existing AuthorInfo is edited in place, so any other reference to that object
            // sees the change. A new one is created only when Author is null.
            AuthorInfo item = writer.Author;
            if (item == null)
            {
                item = new AuthorInfo();
                writer.Author = item;
            }

            // All five fields are overwritten. An optional argument that is left out resets that
            // field to null instead of keeping the old value.
            item.Name = name;
            item.Email = email;
            item.Company = company;
            item.Url = url;
            item.Image = image;

            return writer;
        }

        /// <summary>
        /// Describes the application that produces the document, e.g. .SetApplication("MyApplication", "1.0.0", "My application description")
        /// </summary>
        public static TWriter SetApplication<TWriter>(this TWriter writer, string name, string version = null, string description = null, string vendor = null, string url = null) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            // As with the author, the current ApplicationInfo is reused when present. This
            // includes one built by the assembly overload of SetUserAgent.
            ApplicationInfo item = writer.Application;
            if (item == null)
            {
                item = new ApplicationInfo();
                writer.Application = item;
            }

            // Every field is assigned, so omitted optional arguments clear an earlier version,
            // description, vendor or url.
            item.Name = name;
            item.Version = version;
            item.Description = description;
            item.Vendor = vendor;
            item.Url = url;

            return writer;
        }

        /// <summary>
        /// Resets the included headers to the User-Agent header only.
        /// </summary>
        public static TWriter ResetIncludedHeaders<TWriter>(this TWriter writer) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // After this call User-Agent is the only included header, whatever was listed before.
            writer.IncludedHeaders.Clear();
            writer.IncludedHeaders.Add("User-Agent");

            return writer;
        }

        /// <summary>
        /// Replaces the default User-Agent header with <paramref name="headers"/>, skipping those already included.
        /// </summary>
        public static TWriter IncludeHeaders<TWriter>(this TWriter writer, params string[] headers) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (headers == null)
                throw new ArgumentNullException(nameof(headers));

            // User-Agent is removed first and comes back only if headers lists it. For example,
            // IncludeHeaders("Accept") on a freshly reset list leaves just Accept.
            writer.IncludedHeaders.Remove("User-Agent");

            foreach (var header in headers)
            {
                // Names already present are skipped, so a name repeated within headers or across
                // calls is kept once.
                if (!writer.IncludedHeaders.Contains(header))
                    writer.IncludedHeaders.Add(header);
            }

            return writer;
        }

        /// <summary>
        /// Adds a custom header, e.g. .SetCustomHeaderItem("MyDemoBarcodeScanner", "v1.0.0")
        /// </summary>
        public static TWriter SetCustomHeaderItem<TWriter>(this TWriter writer, string name, string value) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            // Names are compared with string ==, which is ordinal and case-sensitive, so "X-Id"
            // and "x-id" count as different headers. A clash throws before anything is added, and
            // a null value is allowed.
            if (writer.CustomHeaders.FirstOrDefault(_ => _.Name == name) != null)
                throw new InvalidOperationException("Attempted to redefine existing customHeaderItem.");

            writer.CustomHeaders.Add(new CustomHeader(name, value));

            return writer;
        }

        /// <summary>
        /// Adds a collection of custom headers.
        /// </summary>
        public static TWriter AddCustomHttpHeaders<TWriter>(this TWriter writer, IDictionary<string, string> customHeaderItems) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (customHeaderItems == null)
                throw new ArgumentNullException(nameof(customHeaderItems));

            foreach (var header in customHeaderItems)
            {
                // Each entry is checked and added before the next one, so when a later key
                // clashes, the entries added earlier in this call stay on the document.
                if (writer.CustomHeaders.FirstOrDefault(_ => _.Name == header.Key) != null)
                    throw new InvalidOperationException("Attempted to redefine existing customHeaderItem.");

                writer.CustomHeaders.Add(new CustomHeader(header.Key, header.Value));
            }

            return writer;
        }

        /// <summary>
        /// Adds custom headers.
        /// </summary>
        public static TWriter AddCustomHttpHeaders<TWriter>(this TWriter writer, params CustomHeader[] customHeaderItems) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (customHeaderItems == null)
                throw new ArgumentNullException(nameof(customHeaderItems));

            foreach (CustomHeader customItem in customHeaderItems)
            {
                // Because each item is added before the next check, two items with the same Name
                // in one call also throw, on the second item.
                if (writer.CustomHeaders.FirstOrDefault(_ => _.Name == customItem.Name) != null)
                    throw new InvalidOperationException("Attempted to redefine existing customHeaderItem.");

                // The caller's CustomHeader instance is stored itself, whereas the dictionary
                // overload builds a new CustomHeader from each pair.
                writer.CustomHeaders.Add(customItem);
            }

            return writer;
        }

        /// <summary>
        /// Adds an attachment with a random id.
        /// </summary>
        public static TWriter AddAttachment<TWriter>(this TWriter writer, string name, string contentType, byte[] content, DateTime? date = null, byte[] thumbnail = null) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            // Names must be unique among attachments. The content type, content, date and
            // thumbnail are not checked and may be null.
            if (writer.Attachments.FirstOrDefault(_ => _.Name == name) != null)
                throw new InvalidOperationException("Attempted to redefine existing attachment.");

            var attachment = new Attachment(name);
            attachment.ContentType = contentType;
            attachment.Content = content;
            attachment.Date = date;
            attachment.Thumbnail = thumbnail;
            // The id uses the "attachment" prefix with RandomIdLength passed unchanged, unlike
            // SetRandomId, which adds the prefix length.
            attachment.Id = RandomId.Create("attachment", RandomIdLength);

            writer.Attachments.Add(attachment);

            return writer;
        }

        /// <summary>
        /// Adds an attachment.
        /// </summary>
        /// <param name="writer">The document.</param>
        /// <param name="attachment">The attachment.</param>
        public static TWriter AddAttachment<TWriter>(this TWriter writer, Attachment attachment) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (attachment == null)
                throw new ArgumentNullException(nameof(attachment));

            // This overload keeps whatever Id the caller's attachment already carries and does not
            // assign one.
            if (writer.Attachments.FirstOrDefault(_ => _.Name == attachment.Name) != null)
                throw new InvalidOperationException("Attempted to redefine existing attachment.");

            writer.Attachments.Add(attachment);

            return writer;
        }

        /// <summary>
        /// Adds a collection of attachments.
        /// </summary>
        /// <param name="attachments">Collection of attachments.</param>
        /// <param name="writer">The document.</param>
        public static TWriter AddAttachments<TWriter>(this TWriter writer, params Attachment[] attachments) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (attachments == null)
                throw new ArgumentNullException(nameof(attachments));

            foreach (var attachment in attachments)
            {
                // As with the header overloads, attachments added earlier in the loop remain when
                // a later name clashes.
                if (writer.Attachments.FirstOrDefault(_ => _.Name == attachment.Name) != null)
                    throw new InvalidOperationException("Attempted to redefine existing attachment.");

                writer.Attachments.Add(attachment);
            }

            return writer;
        }

        /// <summary>
        /// Adds a collection of sections.
        /// </summary>
        /// <param name="sections">Collection of sections.</param>
        /// <param name="writer">The document.</param>
        public static TWriter AddSections<TWriter>(this TWriter writer, params DocumentSection[] sections) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (sections == null)
                throw new ArgumentNullException(nameof(sections));

            foreach (var section in sections)
            {
                // A name clash throws ArgumentException here, where the header and attachment
                // methods throw InvalidOperationException. Sections are matched by Name, while the
                // section setters look them up by type, so a second section of an existing type is
                // allowed here but is never edited by those setters.
                if (writer.Sections.FirstOrDefault(_ => _.Name == section.Name) != null)
                    throw new ArgumentException("Attempted to redefine existing section.");

                writer.Sections.Add(section);
            }

            return writer;
        }

        /// <summary>
        /// Applies a geo tag with a location and optional title and date.
        /// </summary>
        public static TWriter SetGeoTag<TWriter>(this TWriter writer, string name, string title = "", DateTime? dateTime = null) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            // Every call edits the same GeoTagSection and replaces all three values. A null date
            // clears an earlier date.
            var geoTags = writer.GetOrCreate<GeoTagSection>();
            geoTags.Location = name;
            geoTags.Title = title;
            geoTags.Date = dateTime;

            return writer;
        }

        /// <summary>
        /// Applies how often a multi-frame image repeats.
        /// </summary>
        public static TWriter SetRepeatCount<TWriter>(this TWriter writer, int? count) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // Only a value that is present and negative is rejected: -1 throws, 0 is accepted and
            // null passes through.
            if (count.GetValueOrDefault() < 0 & count.HasValue)
                throw new ArgumentOutOfRangeException(nameof(count));

            // Null leaves the document untouched and does not create an ImageSection, so it cannot
            // clear a repeat count set earlier.
            if (count.HasValue)
            {
                writer.GetOrCreate<ImageSection>().RepeatCount = count;
            }

            return writer;
        }

        /// <summary>
        /// Applies a duration time to the barcode image when viewing multi-frame images/gifs.
        /// </summary>
        /// <param name="writer">The document.</param>
        /// <param name="duration">The duration at which to play each frame of a multi-frame image.</param>
        public static TWriter SetDuration<TWriter>(this TWriter writer, TimeSpan? duration) where TWriter : BarcodeDocument
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            // There is no range check, so a zero or negative TimeSpan is stored. Null changes
            // nothing and creates no section.
            if (duration.HasValue)
            {
                writer.GetOrCreate<ImageSection>().Duration = duration;
            }

            return writer;
        }

        /// <summary>
        /// Applies a the width of a barcode image in pixels.
        /// </summary>
        /// <param name="writer">The document.</param>
        /// <param name="width">The width in pixels a barcode image will be.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static TWriter SetImageWidthPixels<TWriter>(this TWriter writer, int? width) where TWriter : BarcodeDocument
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            // When a width is given it must be at least 1: 0 throws and 1 is stored.
            if (width.GetValueOrDefault() < 1 & width.HasValue)
            {
                throw new ArgumentOutOfRangeException(nameof(width));
            }

            // Null is skipped entirely, so an earlier width stays in place and no ImageSection is
            // created.
            if (width != null)
            {
                writer.GetOrCreate<ImageSection>().Width = width;
            }

            return writer;
        }

        /// <summary>
        /// Applies a the height of a barcode image in pixels.
        /// </summary>
        /// <param name="writer">The document.</param>
        /// <param name="height">The height in pixels a barcode image will be.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static TWriter SetImageHeightPixels<TWriter>(this TWriter writer, int? height) where TWriter : BarcodeDocument
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            // The same rule applies as for width: a present height below 1 throws, for example 0
            // or -5.
            if (height.GetValueOrDefault() < 1 & height.HasValue)
            {
                throw new ArgumentOutOfRangeException(nameof(height));
            }

            // A null height keeps the current value and adds no section.
            if (height != null)
            {
                writer.GetOrCreate<ImageSection>().Height = height;
            }

            return writer;
        }

        /// <summary>
        /// Applies a separator for joining an array of barcodes.
        /// </summary>
        /// <param name="writer">The document.</param>
        /// <param name="text">The text to be used as a separator between joined barcode images.</param>
        public static TWriter SetSeparators<TWriter>(this TWriter writer, string text) where TWriter : BarcodeDocument
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            // Each call replaces the separator, and any non-null text is accepted.
            writer.GetOrCreate<SeparatorSection>().Separator = text;

            return writer;
        }

        /// <summary>
        /// Sets the caption text.
        /// </summary>
        public static TWriter SetCaption<TWriter>(this TWriter writer, string text) where TWriter : BarcodeDocument
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            // Setting the caption does not touch ShowCaption, so a caption hidden earlier stays
            // hidden.
            writer.GetOrCreate<CaptionSection>().Caption = text;

            return writer;
        }

        /// <summary>
        /// Hides the caption.
        /// </summary>
        public static TWriter HideCaption<TWriter>(this TWriter writer) where TWriter : BarcodeDocument
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            // The caption section is created just to record the flag if it is absent. No method in
            // this class sets ShowCaption back to true.
            writer.GetOrCreate<CaptionSection>().ShowCaption = false;

            return writer;
        }

        /// <summary>
        /// Joins <paramref name="text"/> into the caption's keywords.
        /// </summary>
        public static TWriter SetKeywords<TWriter>(this TWriter writer, params string[] text) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (text == null)
                throw new ArgumentNullException(nameof(text));

            // The caption section is created even when text is empty.
            var caption = writer.GetOrCreate<CaptionSection>();

            // An empty array keeps the current Keywords. Otherwise they are replaced, so ("red",
            // "blue") becomes "red + blue".
            if (text.Length != 0)
            {
                caption.Keywords = string.Join(" + ", text);
            }

            return writer;
        }

        /// <summary>
        /// Copies the id, title, dates, author, application, User-Agent, custom headers, attachments and sections of <paramref name="other"/>.
        /// </summary>
        public static TWriter CopyFrom<TWriter>(this TWriter writer, TWriter other) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (other == null)
                throw new ArgumentNullException(nameof(other));

            // Scalar values are assigned straight over, so the writer's own Id, title and dates
            // are lost. IncludedHeaders is not copied at all.
            writer.Id = other.Id;
            writer.CreatedOn = other.CreatedOn;
            writer.ModifiedOn = other.ModifiedOn;
            writer.PublishedOn = other.PublishedOn;
            writer.Title = other.Title;

            // A null Author on other clears the writer's Author. Otherwise the writer gets a new
            // AuthorInfo built by the copy constructor instead of a shared reference.
            switch (other.Author)
            {
                case null:
                    writer.Author = null;
                    break;
                default:
                    writer.Author = new AuthorInfo(other.Author);
                    break;
            }

            // Each collection is cleared before it is refilled, so the result mirrors other
            // instead of merging. User-Agent strings are added as they are.
            writer.UserAgent.Clear();
            foreach (var header in other.UserAgent)
            {
                writer.UserAgent.Add(header);
            }

            // Application follows the same null-or-copy rule as Author.
            switch (other.Application)
            {
                case null:
                    writer.Application = null;
                    break;
                default:
                    writer.Application = new ApplicationInfo(other.Application);
                    break;
            }

            writer.CustomHeaders.Clear();
            foreach (var header in other.CustomHeaders)
            {
                // Headers and attachments are rebuilt through their copy constructors, so the two
                // documents hold different item instances.
                writer.CustomHeaders.Add(new CustomHeader(header));
            }

            writer.Attachments.Clear();
            foreach (var attachment in other.Attachments)
            {
                writer.Attachments.Add(new Attachment(attachment));
            }

            writer.Sections.Clear();
            foreach (var item in other.Sections)
            {
                // Sections go through SectionCloner.Clone, typed as DocumentSection, and keep
                // other's order, so the first section of each type stays first.
                writer.Sections.Add(SectionCloner.Clone<DocumentSection>(item));
            }

            return writer;
        }

        /// <summary>
        /// Sets the barcode value and optional text.
        /// </summary>
        public static TWriter SetBarcode<TWriter>(this TWriter writer, string code, string text = null) where TWriter : BarcodeDocument
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // The code and the text are stored without null checks, so null clears either value.
            // The BarcodeSection is created on first use.
            var value = writer.GetOrCreate<BarcodeSection>();
            value.Value = code;
            value.Text = text;

            return writer;
        }

        /// <summary>
        /// Gets a text result from a writer that produces text.
        /// </summary>
        public static string GetResult(this DocumentWriter writer, string propertyName = "")
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // Only a TextDocumentWriter has text to return. Any other writer throws
            // ArgumentException instead of returning null.
            if (!(writer is TextDocumentWriter))
                throw new ArgumentException("The writer does not produce a text result.", nameof(writer));

            // propertyName is passed to GetText unchanged.
            return ((TextDocumentWriter)writer).GetText(propertyName);
        }

        /// <summary>
        /// Writes the document to <paramref name="target"/>.
        /// </summary>
        public static DocumentWriter Save(this BarcodeDocument document, DocumentTarget target)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            // CreateWriter returns the writer with this document already set as its source. Target
            // is not null-checked here, unlike in the DocumentWriter overload of Save.
            var writer = document.CreateWriter();
            writer.Target = target;
            writer.Write();

            // The returned writer keeps its target, so Reload can read from the same place later.
            return writer;
        }

        /// <summary>
        /// Writes the document to the file target given by <paramref name="path"/> and <paramref name="name"/>.
        /// </summary>
        public static DocumentWriter Save(this BarcodeDocument document, string path, string name)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            if (path == null)
                throw new ArgumentNullException(nameof(path));

            // Empty strings are rejected as well as null, before any file target is built. The
            // message is the parameter name.
            if (path.Length == 0)
                throw new ArgumentException(nameof(path));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            if (name.Length == 0)
                throw new ArgumentException(nameof(name));

            var target = FileTarget.Create(path, name);

            // Delegates to the target overload, which creates the writer and writes.
            return document.Save(target);
        }

        /// <summary>
        /// Reads the document from <paramref name="target"/>.
        /// </summary>
        public static DocumentWriter Load(this BarcodeDocument document, DocumentTarget target)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            var writer = document.CreateWriter();
            writer.Target = target;

            // A false result from TryRead becomes an ArgumentException, so a caller never receives
            // a writer that failed to read.
            if (!writer.TryRead())
                throw new ArgumentException("The document could not be read from the target.");

            return writer;
        }

        /// <summary>
        /// Reads the document from the file at <paramref name="path"/>.
        /// </summary>
        public static DocumentWriter Load(this BarcodeDocument document, string path)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            if (path == null)
                throw new ArgumentNullException(nameof(path));

            if (path.Length == 0)
                throw new ArgumentException(nameof(path));

            // No file name is passed, so the target is described by the path alone.
            var target = FileTarget.Create(path, null);

            return document.Load(target);
        }

        /// <summary>
        /// Creates the writer registered for the document's type and attaches the document to it.
        /// </summary>
        public static DocumentWriter CreateWriter(this BarcodeDocument document)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            // The factory type is closed over the runtime type, so a subclass of BarcodeDocument
            // looks up the factory registered for that subclass and not the one for
            // BarcodeDocument.
            var factoryType = typeof(DocumentWriterFactory<>).MakeGenericType(new Type[] { document.GetType() });

            // The factory must be registered with ServiceLocator.Current before any Save, Load or
            // CreateWriter call on this document type.
            var factory = ServiceLocator.Current.Resolve(factoryType);
            if (factory == null)
                throw new InvalidOperationException("No writer factory is registered for the document type.");

            var interfaceType = factory.GetType().GetInterfaceMap(typeof(IDocumentWriterFactory)).InterfaceType;
            if (interfaceType == null)
                throw new InvalidOperationException("The writer factory does not implement the expected interface.");

            // The first method the interface reports is invoked with no arguments. That method
            // must be parameterless and return a DocumentWriter, or the Invoke or the cast fails.
            var method = interfaceType.GetMethods().FirstOrDefault();
            if (method == null)
                throw new InvalidOperationException("The writer factory has no method to create a writer.");

            var writer = (DocumentWriter)method.Invoke(factory, null);

            // A null result is returned as it is, without a source.
            if (writer != null)
            {
                writer.SetSource(document);
            }

            return writer;
        }

        /// <summary>
        /// Attaches <paramref name="document"/> to the writer.
        /// </summary>
        public static TWriter WithSource<TWriter>(this TWriter writer, BarcodeDocument document) where TWriter : DocumentWriter
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (document == null)
                throw new ArgumentNullException(nameof(document));

            // This lets a writer obtained some other way be pointed at a document. Unlike
            // CreateWriter, document may not be null here.
            writer.SetSource(document);
            return writer;
        }

        /// <summary>
        /// Fills <paramref name="document"/> from the writer.
        /// </summary>
        public static TWriter CopyTo<TWriter>(this TWriter writer, BarcodeDocument document) where TWriter : DocumentWriter
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (document == null)
                throw new ArgumentNullException(nameof(document));

            // Data flows from the writer into document, the opposite direction to WithSource.
            writer.ReadInto(document);
            return writer;
        }

        /// <summary>
        /// Writes to <paramref name="target"/>.
        /// </summary>
        public static DocumentWriter Save(this DocumentWriter writer, DocumentTarget target)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (target == null)
                throw new ArgumentNullException(nameof(target));

            // The target is stored on the writer before writing and stays as its target
            // afterwards, so Reload reads from it.
            writer.Target = target;
            writer.Write();

            return writer;
        }

        /// <summary>
        /// Writes to the file target given by <paramref name="path"/> and <paramref name="name"/>.
        /// </summary>
        public static DocumentWriter Save(this DocumentWriter writer, string path, string name)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (path == null)
                throw new ArgumentNullException(nameof(path));

            if (path.Length == 0)
                throw new ArgumentException(nameof(path));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            if (name.Length == 0)
                throw new ArgumentException(nameof(name));

            // These are the same checks as in the document overload, but the writer and its
            // current source are reused instead of creating a new writer.
            writer.Target = FileTarget.Create(path, name);
            writer.Write();

            return writer;
        }

        /// <summary>
        /// Reads again from the writer's target.
        /// </summary>
        public static DocumentWriter Reload(this DocumentWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // A target must first be set by Save, Load or assignment. Without one this throws
            // before any read is tried.
            if (writer.Target == null)
                throw new ArgumentException("The writer has no target.");

            // As in Load, a failed read is reported as an ArgumentException.
            if (!writer.TryRead())
                throw new ArgumentException("The document could not be read from the target.");

            return writer;
        }

        /// <summary>
        /// Reads the file at <paramref name="path"/>.
        /// </summary>
        public static DocumentWriter ReadFile(this DocumentWriter writer, string path)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (path == null)
                throw new ArgumentNullException(nameof(path));

            // FileMode.Open throws if the file does not exist, and FileShare.None keeps other
            // handles off the file until Read returns. The stream is disposed afterwards, so the
            // writer must finish with it inside Read.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                writer.Read(stream);
            }

            return writer;
        }

        /// <summary>
        /// Writes to the file at <paramref name="path"/>, replacing an existing file.
        /// </summary>
        public static TWriter WriteFile<TWriter>(this TWriter writer, string path) where TWriter : DocumentWriter
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            if (path == null)
                throw new ArgumentNullException(nameof(path));

            // FileMode.Create creates the file or truncates an existing one before Write runs, and
            // the stream is disposed once Write returns.
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                writer.Write(stream);
            }

            return writer;
        }

        #region Private

        /// <summary>
        /// Sections are matched by type only. When several sections of type T exist, the first one
        /// in list order is edited and the others are ignored.
        /// </summary>
        private static T GetOrCreate<T>(this BarcodeDocument barcode) where T : DocumentSection, new()
        {
            var existing = barcode.Sections.OfType<T>().FirstOrDefault();

            if (existing == null)
            {
                existing = new T();
                // A new section gets an id built from the "section" prefix and RandomIdLength, and
                // it is appended so later calls find it again.
                existing.Id = RandomId.Create("section", RandomIdLength);
                barcode.Sections.Add(existing);
            }

            return existing;
        }

        #endregion
    }
}
