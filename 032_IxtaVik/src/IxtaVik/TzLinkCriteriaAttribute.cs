/*
 * A criteria field with a single boolean value that compares the parent item's column with -1:
 * true adds "not equal to -1" and false adds "equal to -1". FirstValue and LastValue always read
 * as null, and the boolean is stored as text in the singleValue cell of the field's row.
 */
using System.Data;

namespace IxtaVik
{
    public class TzLinkCriteriaAttribute : TzCriteriaFieldAttribute
    {
        public TzLinkCriteriaAttribute(TzFilterDependentType dependType)
            : base(dependType)
        { }

        /// <summary>
        /// Always reads null, so base logic that works with ranges never sees a bound for this
        /// field.
        /// </summary>
        public override object FirstValue
        {
            get
            {
                return null;
            }
            set
            {
                base.FirstValue = null;
            }
        }
        public override object LastValue
        {
            get
            {
                return null;
            }
            set
            {
                base.FirstValue = null;
            }
        }
        public override object SingleValue
        {
            get
            {
                // The trimmed text is converted by the base StringToValue with bool as the target
                // type.
                return StringToValue(DataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue, typeof(bool));
            }
            set
            {
                DataRow[TzCriteriaFieldFilter.singleValue].Value = ValueToString(value, typeof(bool));
            }
        }
        public override bool SetCriteriaField(TzCriteria criteria)
        {
            if (Enabled)
            {
                TzSQLOperator sqlOperator = TzSQLOperator.NOT_EQUAL;
                if((bool)SingleValue == false)
                    sqlOperator = TzSQLOperator.EQUAL;
                criteria.Add(ParentItem.TableEnum, sqlOperator, -1, true);
            }
            // When the field is disabled, it adds no condition and returns false.
            return Enabled;
        }
    }
}
