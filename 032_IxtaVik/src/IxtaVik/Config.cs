/*
 * Declares attributes used as markers on configuration classes and their members.
 * TzConfigClassAttribute can carry a name string, and its isCustom flag tells the plain class
 * marker apart from TzCustomConfigClassAttribute, which derives from it.
 */
#region usings

using System;

#endregion

namespace IxtaVik {
    public class TzConfigItemAttribute : Attribute {
    }

    public class TzConfigIgnoreItemAttribute : Attribute {
    }

    public class TzConfigClassAttribute : Attribute {
        /// <summary>
        /// Stays empty when the parameterless constructor is used.
        /// </summary>
        public readonly string NameProperty = string.Empty;

        public TzConfigClassAttribute() {
        }

        public TzConfigClassAttribute(string nameProperty) {
            NameProperty = nameProperty;
        }

        public virtual bool isCustom {
            get {
                return false;
            }
        }
    }

    public class TzCustomConfigClassAttribute : TzConfigClassAttribute {
        public TzCustomConfigClassAttribute() {
        }

        public TzCustomConfigClassAttribute(string nameProperty) : base(nameProperty) {
        }

        /// <summary>
        /// Returns true, so code that reads the base attribute type can still pick out
        /// custom-marked classes.
        /// </summary>
        public override bool isCustom => true;
    }
}
