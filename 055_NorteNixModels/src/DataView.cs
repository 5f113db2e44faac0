/*
 * Generic envelope for a page of query results. Filter and order field lists describe the request,
 * and data holds the returned items with counts and a start index. The non-generic DataView fixes
 * the item type to object and adds select fields, a top value and a flag that defaults to true.
 * Field is the base of the three field kinds, each adding one or two settings.
 */
using System.Collections.Generic;

namespace NorteNix.Models
{
    public class DataView<T>
    {
        public List<FilterField> FilterFields { get; set; }
        public List<OrderField> OrderFields { get; set; }
        public IList<T> data { get; set; }
        public int itemsCount { get; set; }
        public int totalItemsCount { get; set; }
        public int startIndex { get; set; }
        /// <summary>
        /// Both field lists start empty, while data is left null until results are assigned.
        /// </summary>
        public DataView()
        {
            FilterFields = new List<FilterField>();
            OrderFields = new List<OrderField>();
        }
    }

    public class DataView : DataView<object>
    {
        public bool filterWholeTransactions { get; set; } = true;
        public List<SelectField> SelectFields { get; set; }
        public int topValue { get; set; }

        public DataView() : base()
        {
            SelectFields = new List<SelectField>();
        }
    }

    public class Field
    {
        public string name { get; set; }
    }

    public class SelectField : Field
    {
        public string type { get; set; }
    }

    public class OrderField : Field
    {
        public bool isAsc { get; set; }
    }

    public class FilterField : Field
    {
        public int groupId { get; set; }
        /// <summary>
        /// Typed object, so any kind of filter value can be carried. Readers must cast it to use
        /// it.
        /// </summary>
        public object value { get; set; }
        public string operation { get; set; }
    }
}
