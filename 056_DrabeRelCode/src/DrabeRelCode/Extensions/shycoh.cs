/*
 * Attribute for classes that names a type either directly or by a type-name string, and compares
 * instances by the type they resolve to.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;

using Microsoft.Win32;

namespace DrabeRelCode.Extensions
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    internal sealed class shycoh : System.Attribute
    {
        private System.Type type;
        private string typeName;

        /// <summary>
        /// Resolves the stored name with Type.GetType on every read, giving null when the name
        /// cannot be found. A directly given type takes precedence.
        /// </summary>
        public System.Type padheh
        {
            get
            {
                if (type == null && typeName != null)
                {
                    return System.Type.GetType(typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// Raw stored type, without any resolution from the name.
        /// </summary>
        public System.Type padhei
        {
            get
            {
                return type;
            }
        }

        public string padhej
        {
            get
            {
                return typeName;
            }
        }

        public shycoh()
        {
        }

        public shycoh(System.Type type)
        {
            this.type = type;
        }

        public shycoh(string typeName)
        {
            this.typeName = typeName;
        }

        /// <summary>
        /// Compares resolved types, so an attribute given a Type equals one given a name that
        /// resolves to that type. Two attributes that resolve to null also compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            shycoh other = obj as shycoh;
            if (other == null)
            {
                return false;
            }
            System.Type otherType = other.padheh;
            if (otherType == padheh)
            {
                return true;
            }
            if (otherType == null)
            {
                return false;
            }
            return otherType.Equals(padheh);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
