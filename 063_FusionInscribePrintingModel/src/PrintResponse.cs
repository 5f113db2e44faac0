/*
 * Gathers the result of a print step: identity and type, a message, the document name and its
 * Document details, folder, user and client, a validity flag, and document-type and folder lists.
 * All members are plain get/set pairs; reference members start null and Valid starts false.
 */
using System;
using System.Collections.Generic;

namespace Fusion.Inscribe.Printing.Model
{
    public class PrintResponse
    {
        private string _ID;
        private string _Type;
        private string _Message;
        private string _DocumentName;
        private Document _Document;
        private string _Folder;
        /// <summary>
        /// UserName is typed object, so any value can be stored and readers must cast it to use it.
        /// </summary>
        private object _UserName;
        private string _ClientName;
        private bool _Valid;
        /// <summary>
        /// The property named DocTypeFields holds a list of DocTypes objects, each carrying its own
        /// Fields list.
        /// </summary>
        private List<DocTypes> _docTypeFields;
        private string _MetadataFields;
        private List<string> _x3folderFields;
        private string _FolderFields;
        
        public string ID { get => _ID; set => _ID = value; }
        public string Type { get => _Type; set => _Type = value; }
        public string Message { get => _Message; set => _Message = value; }
        public string DocumentName { get => _DocumentName; set => _DocumentName = value; }
        public Document Document { get => _Document; set => _Document = value; }
        public string Folder { get => _Folder; set => _Folder = value; }
        public object UserName { get => _UserName; set => _UserName = value; }
        public string ClientName { get => _ClientName; set => _ClientName = value; }
        public bool Valid { get => _Valid; set => _Valid = value; }
        public List<DocTypes> DocTypeFields { get => _docTypeFields; set => _docTypeFields = value; }
        public string MetadataFields { get => _MetadataFields; set => _MetadataFields = value; }
        public List<string> X3FolderFields { get => _x3folderFields; set => _x3folderFields = value; }
        public string FolderFields { get => _FolderFields; set => _FolderFields = value; }
    }
}
