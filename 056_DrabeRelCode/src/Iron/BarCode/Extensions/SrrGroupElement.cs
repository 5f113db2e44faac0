/*
 * Exposes numeric ids, element links and collections as get-only properties over readonly fields.
 * Four mutable properties, Name, Title, Index and Tag, pass straight through to their fields with
 * no checks.
 */
namespace Iron.BarCode.Extensions
{
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class SrrGroupElement : SrrElement
    {
        /// <summary>
        /// Readonly fields can be set only in a constructor, and the one shown takes no arguments
        /// and assigns none, so the numbers read 0 and the references read null.
        /// </summary>
        private readonly int _id;
        private readonly int _parentId;
        private readonly int _level;
        private readonly int _order;
        private readonly int _flags;
        private readonly SrrElementCollection _children;
        private readonly SrrElementInfo _info;
        private readonly SrrElement _first;
        private readonly SrrElement _last;
        private string _name;
        private string _title;
        private int _index;
        private readonly SrrElement _owner;
        private readonly SrrElementCollection _items;
        private string _tag;

        public int Id => _id;

        public int ParentId => _parentId;

        public int Level => _level;

        public int Order => _order;

        public int Flags => _flags;

        public SrrElementCollection Children => _children;

        public SrrElementInfo Info => _info;

        public SrrElement First => _first;

        public SrrElement Last => _last;

        /// <summary>
        /// The setter stores whatever it is given, null included.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public SrrElement Owner => _owner;

        public SrrElementCollection Items => _items;

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public SrrGroupElement()
        {
        }
    }
}
