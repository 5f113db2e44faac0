/*
 * Represents a tree node that keeps an ordered child list, a parent reference, a fixed level and
 * name, a flag and two wcrjed collections. ldsyfx attaches a child and points it back at this
 * node, and ToString walks the tree depth-first, producing indented text. ldsyga builds a
 * recursive copy whose root has no parent.
 */
namespace DrabeRelCode.Extensions
{
    using System.Text;
    internal sealed class wcrjfk
    {
        protected System.Collections.IList _children;
        protected int _level;
        protected wcrjed _attributes;
        protected wcrjfk _parent;
        protected wcrjed _values;
        protected string _name;
        protected bool _flag;
        public int pidxnq
        {
            get
            {
                return _level;
            }
        }
        public System.Collections.IEnumerable pidxnr
        {
            get
            {
                return new wcrjeb(_children);
            }
        }
        public bool pidxns
        {
            get
            {
                return _flag;
            }
            set
            {
                _flag = value;
            }
        }
        public wcrjed pidxnt
        {
            get
            {
                return new wcrjec(_values);
            }
        }
        public string pidxnu
        {
            get
            {
                return _name;
            }
        }
        public bool pidxnv
        {
            get
            {
                // Compares the child count with wcrmye.sqfrgc(3), treating both as unsigned
                // integers.
                return (uint)_children.Count > (uint)wcrmye.sqfrgc(3);
            }
        }
        public wcrjed pidxnw
        {
            get
            {
                return new wcrjec(_attributes);
            }
            set
            {
                _attributes = new wcrjec(value);
            }
        }
        public wcrjfk pidxnx
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }
        /// <summary>
        /// Only the children pass through wcrjcd.kgbeff, and null becomes an empty list. Attributes
        /// and values are stored as given, and level and name cannot be changed later.
        /// </summary>
        public wcrjfk(System.Collections.IList children, int level, wcrjed attributes, wcrjfk parent, wcrjed values, string name, bool flag)
        {
            if(children == null)
            {
                _children = wcrjcd.kgbefd();
            }
            else
            {
                _children = wcrjcd.kgbeff(children);
            }
            _level = level;
            _attributes = attributes;
            _parent = parent;
            _values = values;
            _name = name;
            _flag = flag;
        }
        /// <summary>
        /// Sets the child's parent before appending, so a null child throws NullReferenceException
        /// before the list is touched.
        /// </summary>
        public void ldsyfx(wcrjfk child)
        {
            child.pidxnx = this;
            _children.Add((object)child);
        }
        /// <summary>
        /// The removed child's pidxnx still refers to this node afterwards.
        /// </summary>
        public void ldsyfy(wcrjfk child)
        {
            _children.Remove((object)child);
        }
        public override string ToString()
        {
            return ToString(@"");
        }
        /// <summary>
        /// Each child is rendered recursively with the indent extended by one fixed string, so a
        /// node at depth n gets n extra copies. A node's opening and closing lines both begin with
        /// its own indent.
        /// </summary>
        public string ToString(string indent)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(indent);
            builder.Append(_name);
            builder.Append(wcrmyh.sqfrgm(@"d26<-$(",59221));
            builder.Append(wcrjcd.twlaox);
            foreach(wcrjfk child in _children)
            {
                builder.Append(child.ToString(indent + wcrmyh.sqfrgm(@"*.6k",57494)));
            }
            builder.Append(indent);
            builder.Append(wcrmyh.sqfrgm(@"rs。bO",60606));
            builder.Append(wcrjcd.twlaox);
            return builder.ToString();
        }
        public object ldsyfz()
        {
            return ldsyga();
        }
        public wcrjfk ldsyga()
        {
            // The copy starts with an empty child list and a null parent, so a copied subtree is
            // detached even when the source has a parent. Level, name and flag carry over
            // unchanged.
            wcrjfk copy = new wcrjfk(wcrjcd.kgbefd(),_level,new wcrjec(_attributes),null,new wcrjec(_values),_name,_flag);
            foreach(wcrjfk child in _children)
            {
                wcrjfk childCopy = child.ldsyga();
                // ldsyfx below assigns the same parent again as it appends.
                childCopy.pidxnx = copy;
                copy.ldsyfx(childCopy);
            }
            return copy;
        }
    }
}
