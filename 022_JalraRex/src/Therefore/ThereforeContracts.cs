// The request and reply objects of the Therefore web service's JSON calls that ThereforeClient sends
// and reads (property names are the names on the wire), and the category and document views that
// ThereforeClient and ThereforeProxy build from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using TelbeNix;

namespace Therefore
{
    public class ConnectionToken { public string Token { get; set; } }

    /// <summary>An error reply of the service: its message, or the reply text when it carries none.</summary>
    public class ThereforeException : Exception
    {
        public ThereforeException(string message) : base(message) { }

        public static ThereforeException FromContent(string content)
        {
            string message = null;
            try
            {
                message = JsonConvert.DeserializeObject<ErrorReply>(content)?.Message;
            }
            catch (JsonException)
            {
                // Not JSON (e.g. an HTML error page of the web server): the text itself is the message.
            }
            return new ThereforeException(string.IsNullOrWhiteSpace(message) ? content : message);
        }

        class ErrorReply
        {
            public string Message { get; set; }
        }
    }

    public enum CategoryType
    {
        CategoryObject = 1,
    }

    public class GetObjectsParams { public CategoryType Type { get; set; } public int Flags { get; set; } }

    public class GetObjectsResponse { public List<Item> ItemList { get; set; } }

    /// <summary>An object of the server (here a category): its number, name, folder and Guid.</summary>
    public class Item
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int FolderNo { get; set; }
        public Guid Guid { get; set; }
    }

    /// <summary>A category with the fields a document of it is filed by.</summary>
    public class Category : Item { public List<CategoryField> CategoryFields { get; set; } }

    /// <summary>A field of a category: its id (the name queries and index data use), caption and type.</summary>
    public class CategoryField
    {
        public string FieldID { get; set; }
        public string Caption { get; set; }
        public int FieldType { get; set; }
    }

    public class GetCategoryInfoParams { public int CategoryNo { get; set; } }

    public class GetCategoryInfoResponse { public List<CategoryField> CategoryFields { get; set; } }

    /// <summary>The .NET type of a category field's type number.</summary>
    public static class FieldTypeResolver
    {
        public static Type GetType(int fieldType)
        {
            switch (fieldType)
            {
                case 2: return typeof(int);
                case 3: return typeof(DateTime);
                case 5: return typeof(decimal);
                case 6: return typeof(bool);
                // 1 is the text field; labels, text counters and the other kinds are shown as text.
                default: return typeof(string);
            }
        }
    }

    public class Condition { public string FieldNoOrName { get; set; } public string ConditionString { get; set; } }

    /// <summary>A query of the documents of one category that meet all conditions.</summary>
    public class ExecuteSingleQuery
    {
        public ExecuteSingleQuery(int categoryNo, Condition[] conditions)
        {
            CategoryNo = categoryNo;
            Conditions = conditions;
        }

        public int CategoryNo { get; set; }
        public Condition[] Conditions { get; set; }
    }

    public class ExecuteSingleQueryResponse { public QueryResult QueryResult { get; set; } }

    /// <summary>The found documents: one row per document, its index values in the order of the columns.</summary>
    public class QueryResult { public List<ResultColumn> Columns { get; set; } public List<ResultRow> ResultRows { get; set; } }

    public class ResultColumn { public string FieldID { get; set; } public string Caption { get; set; } }

    public class ResultRow { public int DocNo { get; set; } public string[] IndexValues { get; set; } }

    /// <summary>A found document: its number and one field value (named by caption) per column of the query.</summary>
    public class Document
    {
        public Document(int docNo, List<ResultColumn> columns, string[] indexValues)
        {
            DocNo = docNo;
            Fields = columns.Select((column, i) => new FieldValue
            {
                FieldID = column.FieldID,
                FieldName = column.Caption,
                Value = i < indexValues.Length ? indexValues[i] : null,
            }).ToList();
        }

        public int DocNo { get; }
        public List<FieldValue> Fields { get; }
    }

    public class GetDocumentParams { public int DocNo { get; set; } }

    public class GetDocumentResponse
    {
        public int DocNo { get; set; }
        public IndexData IndexData { get; set; }
        public List<StreamsInfo> StreamsInfo { get; set; }
    }

    public class StreamsInfo { public string FileName { get; set; } }

    /// <summary>The index values of a document; LastChangeTime tells the server which version an update starts from.</summary>
    public class IndexData { public List<IndexDataItem> IndexDataItems { get; set; } public DateTime LastChangeTime { get; set; } }

    public class IndexDataItem
    {
        public StringIndexData StringIndexData { get; set; }

        /// <summary>One item per field of the category that has a value (keyed by field id), in the category's order.</summary>
        public static List<IndexDataItem> FromProperties(Category category, IDictionary<string, string> properties)
        {
            return category.CategoryFields
                .Where(f => properties.ContainsKey(f.FieldID))
                .Select(f => new IndexDataItem { StringIndexData = new StringIndexData { FieldName = f.FieldID, DataValue = properties[f.FieldID] } })
                .ToList();
        }
    }

    public class StringIndexData { public string FieldName { get; set; } public string DataValue { get; set; } }

    public class GetDocumentStreamParams { public int DocNo { get; set; } }

    public class GetDocumentStreamResponse { public string FileName { get; set; } public byte[] FileData { get; set; } }

    public class StreamData { public string FileName { get; set; } public byte[] FileData { get; set; } }

    /// <summary>A new document of a category: the local file as its one stream, filed with the given field values.</summary>
    public class CreateDocumentParams
    {
        public CreateDocumentParams(Category category, string localFilePath, IDictionary<string, string> properties)
        {
            CategoryNo = category.ID;
            IndexDataItems = IndexDataItem.FromProperties(category, properties);
            Streams = new List<StreamData> { new StreamData { FileName = Path.GetFileName(localFilePath), FileData = File.ReadAllBytes(localFilePath) } };
        }

        public int CategoryNo { get; set; }
        public List<IndexDataItem> IndexDataItems { get; set; }
        public List<StreamData> Streams { get; set; }
    }

    /// <summary>New field values of a document, based on the version whose index data was read.</summary>
    public class UpdateDocumentParams
    {
        public UpdateDocumentParams(int docNo, Category category, IDictionary<string, string> properties, IndexData indexData)
        {
            DocNo = docNo;
            IndexData = new IndexData { IndexDataItems = IndexDataItem.FromProperties(category, properties), LastChangeTime = indexData.LastChangeTime };
        }

        public int DocNo { get; set; }
        public IndexData IndexData { get; set; }
    }

    public class DeleteDocumentParams { public int DocNo { get; set; } }
}
