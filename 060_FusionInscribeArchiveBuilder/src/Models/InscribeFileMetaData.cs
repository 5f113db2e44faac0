using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Linq;

namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    /// <summary>
    /// The metadata record for one stored document, as read from MongoDB.
    /// </summary>
    public class InscribeFileMetaData
    {
        public ObjectId _id { get; set; } // The Object ID of the document
        public string CabinetType { get; set; } // The type of the document cabinet in Inscribe

        /// <summary>
        /// Non-nullable like Version and Pages, so a missing stored value reads as 0.
        /// </summary>
        public int CabinetId { get; set; } // The reference id  (INTEGER) of the document cabinet in Inscribe     
        public string PortfolioType { get; set; } // The type of the portfolio in Inscribe      
        public ObjectId? PortfolioId { get; set; } // The reference id (OBJID) of the portfolio in Inscribe     
        public string DocumentType { get; set; } // The type of the document 
        public string DocumentRef { get; set; } // The reference string of the document    
        public int Version { get; set; } // The Version of the document used  
        public string Company { get; set; }     // Company code
        /// <summary>
        /// BSON keeps dates in UTC, and the driver returns them as UTC by default.
        /// </summary>
        public DateTime DateTimeCreated { get; set; } // Date time document created in Inscribe
        public string ImportType { get; set; } // Type of file used to create the document - EML, DOCX, OCT, PDF etc
        public string UserName { get; set; } //User used to create the Document
        public string TransactionType { get; set; } // generally the document created against a particular transaction which can be a SO - SO Invoice can be created in the metadata      
        /// <summary>
        /// Transaction date and value stay text, so no date or number parsing happens here.
        /// </summary>
        public string TransactionDate { get; set; } // date of the transaction - ie date of invoice
        public string TransactionValue { get; set; } // value of the transaction - ie invoice amount
        public string TransactionNumber { get; set; } // the transaction number - ie invoice number
        public string Status { get; set; } // of the document - Scan ID, CONVERTED_TO_PDF - this is normal loaded as the default
        public string Folder { get; set; } // Contains the current folder test path where the Inscribe Document is located
        public int Pages { get; set; } // Contains the number of pages within the  Inscribe Document
        /// <summary>
        /// Typed as object so a stored value of any type can be read.
        /// </summary>
        public object __v { get; set; } // Version control set to 0 - use for meta data information
        public string Language { get; set; } // Language - ENG - but can be mapped from the source meta data
        public ObjectId? ParentId { get; set; } = null; // used to specify the parent cabinet of the cabinet being loaded
        public string? DBA_ROWID { get; set; } //Contains the ROWID of the FSN database table
        [BsonElement("ActionData")]
        public ActionData ActionData { get; set; } // Contains type of action (file, archive, encrypt), path to the copy of file
        /// <summary>
        /// Free-form, so its keys can differ from one document to the next.
        /// </summary>
        [BsonElement("DocumentData")]
        public BsonDocument DocumentData { get; set; } // Contains meta data against the Inscribe Document
        /// <summary>
        /// Null when no file is linked.
        /// </summary>
        public ObjectId? FileId { get; set; } // Contains FS1.FILEREPSITORY.OBJID value which is the key to FS1.document_binary.IMAGE_PTR where the associated file is stored
        public string Description { get; set; }    // Descriptions for Files

        public string BPNUMBER { get; set; }
        public string BPSNUMBER { get; set; }
        public string BPCNUMBER { get; set; }
        public string BPNAME { get; set; }
        public string OrderRef { get; set; }
        public string Currency { get; set; }
    }
}
