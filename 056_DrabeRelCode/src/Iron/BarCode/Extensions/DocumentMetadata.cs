/*
 * Exposes a document's XMP metadata as typed properties. Every getter and setter reads or writes
 * through Engine with a fixed key, so nothing is cached and each access reaches the engine. The
 * constructor does not set Engine, so it must be assigned before any member is used. Date
 * properties pass through orrbhb: setters format with xfqqur, and getters parse with xfqqus inside
 * ParseDate.
 */
using Iron.Drawing.Internal;
using IronSoftware.Abstractions.Pdf;
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    internal class DocumentMetadata
    {
        private readonly IDocumentId _documentId;
        /// <summary>
        /// Not readonly because it is assigned through the Engine property after construction.
        /// </summary>
        private orrbhd _engine;
        private readonly orrbjl _extended;
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Ninject.fhd]
        public orrbhd Engine { get => _engine; set => _engine = value; }
        /// <summary>
        /// One converter per instance, shared by both date properties and ParseDate.
        /// </summary>
        private readonly orrbhb _dateConverter = new orrbhb();

        /// <summary>
        /// Rejects a null document id, because every engine call and the orrbjl created here depend
        /// on it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DocumentMetadata(IDocumentId documentId)
        {
            if (documentId == null)
            {
                throw new ArgumentNullException(nameof(documentId), "DocumentId cannot be null");
            }
            _documentId = documentId;
            _extended = new orrbjl(documentId);
        }

        /// <summary>
        /// Handled as a raw string, not parsed like TransactionTime and ModifiedDate.
        /// </summary>
        public string XmpCreateTime
        {
            get
            {
                return Engine.GetMetadata(_documentId, $"cmddod{"XmpCreateTime"}");
            }
            set
            {
                Engine.SetMetadata(_documentId, $"cmddod{"XmpCreateTime"}", value);
            }
        }

        /// <summary>
        /// The getter uses ParseDate, so an unreadable stored value returns DateTime.MinValue
        /// instead of throwing.
        /// </summary>
        public DateTime TransactionTime
        {
            get
            {
                return ParseDate($"cmddod{"XifdTimeTransaction"}");
            }
            set
            {
                string strValue = _dateConverter.xfqqur(value);
                Engine.SetMetadata(_documentId, $"cmddod{"XifdTimeTransaction"}", strValue);
            }
        }

        public DateTime ModifiedDate
        {
            get
            {
                return ParseDate($"cmddod{"XmpModDate"}");
            }
            set
            {
                string strValue = _dateConverter.xfqqur(value);
                Engine.SetMetadata(_documentId, $"cmddod{"XmpModDate"}", strValue);
            }
        }

        public string CreatorTool
        {
            get
            {
                return Engine.GetMetadata(_documentId, $"cmddod{"XmpCreatorTool"}");
            }
            set
            {
                Engine.SetMetadata(_documentId, $"cmddod{"XmpCreatorTool"}", value);
            }
        }

        /// <summary>
        /// Returns the same orrbjl instance, made once in the constructor, on every read.
        /// </summary>
        public orrbjl Extended
        {
            get
            {
                return _extended;
            }
        }
        public string MetadataDate
        {
            get
            {
                return Engine.GetMetadata(_documentId, $"cmddod{"XmpMetadataDate"}");
            }
            set
            {
                Engine.SetMetadata(_documentId, $"cmddod{"XmpMetadataDate"}", value);
            }
        }

        public string Identifier
        {
            get
            {
                return Engine.GetMetadata(_documentId, $"cmddod{"XmpIdentifier"}");
            }
            set
            {
                Engine.SetMetadata(_documentId, $"cmddod{"XmpIdentifier"}", value);
            }
        }

        public string ResourceEvent
        {
            get
            {
                return Engine.GetMetadata(_documentId, $"cmddod{"XmpResourceEvent"}");
            }
            set
            {
                Engine.SetMetadata(_documentId, $"cmddod{"XmpResourceEvent"}", value);
            }
        }

        public string History
        {
            get
            {
                return Engine.GetMetadata(_documentId, $"cmddod{"XmpHistory"}");
            }
            set
            {
                Engine.SetMetadata(_documentId, $"cmddod{"XmpHistory"}", value);
            }
        }

        /// <summary>
        /// Fetches the raw string outside the try block, so errors from the engine itself still
        /// propagate. Only conversion errors are caught: they are logged with the key, the raw
        /// value and the document id. A parsed date is returned in local time, while the
        /// DateTime.MinValue fallback is returned unconverted.
        /// </summary>
        private DateTime ParseDate(string key)
        {
            string value = Engine.GetMetadata(_documentId, key);

            try
            {
                DateTime date = _dateConverter.xfqqus(value);
                return date.ToLocalTime();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(
                   $"yargjj{"Unexpected XMP tag value: <"}{key}{$"cmddod{"> - "}"}{value}{$"cmddod{" in <"}"}{_documentId.ToString()}{$"cmddod{">"}"}",
                   ex,
                   System.ConsoleColor.Yellow);
                return DateTime.MinValue;
            }
        }

        public List<string> GetMetadataKeys()
        {
            return Engine.GetMetadataKeys(_documentId);
        }

        public void RemoveMetadataKey(string key)
        {
            Engine.RemoveMetadataKey(_documentId, key);
        }

        public Dictionary<string, string> GetMetadataDictionary()
        {
            return Engine.GetMetadataDict(_documentId);
        }

        /// <summary>
        /// Hands the dictionary straight to the engine, with no key checks here.
        /// </summary>
        public void SetMetadataDictionary(Dictionary<string, string> metadata)
        {
            Engine.SetMetadataDict(_documentId, metadata);
        }
    }
}
