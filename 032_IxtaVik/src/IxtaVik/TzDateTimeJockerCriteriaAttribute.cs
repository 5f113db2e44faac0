/*
 * A criteria field for date columns whose values are stored as text, which TzDateTimeJockerManager
 * resolves into dates using the parent data view's begin and end dates. SetCriteriaField adds
 * conditions on the parent item's column: a range becomes a lower bound, an upper bound or both, a
 * single value becomes a one-day window, and multiple values become day windows joined by OR.
 */
using System;
using System.Data;

namespace IxtaVik
{
    public class TzDateTimeJockerCriteriaAttribute : TzCriteriaFieldAttribute
    {
        public TzDateTimeJockerCriteriaAttribute()
            : base(TzFilterDependentType.Client)
        { }

        /// <summary>
        /// Values are kept as text: null maps to an empty string and StringToValue maps an empty
        /// string back to null, so an unset value survives a round trip.
        /// </summary>
        protected override string ValueToString(object objectValue, Type objectType)
        {
            if (objectValue == null)
                return string.Empty;
            else
                return objectValue.ToString();
        }

        protected override object StringToValue(string stringValue, Type objectType)
        {
            if (stringValue == string.Empty)
                return null;
            else
                return stringValue;
        }

        public override bool SetCriteriaField(TzCriteria criteria)
        {
            if (Enabled == false)
                return false;

            // Each call builds a new manager from the current view dates, so the same stored text
            // can resolve to different dates as the view changes.
            TzDateTimeJockerManager jockertManager = new TzDateTimeJockerManager(ParentItem.DataView.BeginDate, ParentItem.DataView.EndDate);

            DateTime date;
            switch (base.ValueType)
            {
                case CriteriaValueType.range:

                    if (FirstValue != null)
                    {
                        DateTime beginDate;
                        jockertManager.GetDate(FirstValue.ToString(), out beginDate);
                        // With IsEqual the lower bound is inclusive (>=); otherwise it is strict
                        // (>).
                        if (IsEqual)
                            criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE_EQUAL, beginDate, true);
                        else
                            criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE, beginDate, true);
                    }

                    if (LastValue != null)
                    {
                        DateTime endDate;
                        jockertManager.GetDate(LastValue.ToString(), out endDate);
                        // With IsEqual the upper bound moves to the midnight after the end day, so
                        // the whole end day is included: day D at 14:00 gives < D+1 at 00:00.
                        // Without IsEqual the bound is the exact resolved moment, excluded.
                        if (IsEqual)
                            criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS, endDate.Date.AddDays(1), true);
                        else
                            criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS, endDate, true);
                    }
                    break;
                case CriteriaValueType.single:

                    // The window runs from the resolved moment to the next midnight, so if that
                    // moment is not midnight, the earlier part of the day is not matched.
                    jockertManager.GetDate(SingleValue.ToString(), out date);
                    criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE_EQUAL, date, true);
                    criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS, date.Date.AddDays(1), true);
                    break;
                case CriteriaValueType.multiple:

                    // Each value adds its own day window in brackets, joined with OR, and the
                    // windows together are one bracket joined to the other conditions with AND.
                    bool first = true;
                    foreach (object val in MultipleValues)
                    {
                        jockertManager.GetDate(val.ToString(), out date);
                        // The outer bracket opens only before the first value and closes after the
                        // loop only if a value was seen, so an empty list adds no empty brackets.
                        if (first)
                            criteria.BeginGroup();
                        criteria.BeginGroup();
                        // first is passed as the last argument: true for the first window's
                        // opening condition and false for each later one, which produces the OR
                        // between windows described above.
                        criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE_EQUAL, date, first);
                        criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS, date.Date.AddDays(1), true);
                        criteria.EndGroup();
                        first = false;
                    }
                    if (!first)
                        criteria.EndGroup();
                    break;
            }

            return true;
        }
    }
}
