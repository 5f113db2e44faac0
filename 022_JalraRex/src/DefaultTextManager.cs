/*
 * Loads one text template per value of an enum from a table with textIndex and text columns. Any
 * text left null or whitespace is then filled with the text of a chosen default value. A template
 * is formatted through TzJokerManager against a row or a table. PaymentDefaultTextManager fixes
 * the enum to payment posting text types, uses Standard as the fallback and maps a posting type to
 * its text type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    public class DefaultTextManager<T> where T : struct, IConvertible
    {
        private readonly Type _jockerType;
        private readonly IDictionary<T, String> _defaultTexts = new Dictionary<T, String>();

        public DefaultTextManager(Type jockerType, DataTable dt, T defaultEnum)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T is not enum");
            }

            _jockerType = jockerType;

            // Every enum value is seeded first, so the indexer in GetString finds a key for each
            // value, even one that has no row in dt.
            foreach (T tenum in Enum.GetValues(typeof(T)))
            {
                _defaultTexts.Add(tenum, null);

            }

            var defaultText = String.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                // A later row with the same textIndex overwrites an earlier one. Example: rows
                // Standard "Payment" and Installment "  " leave Installment with "Payment" after
                // the fill below.
                T tenum = (T)dr["textIndex"];
                if (defaultEnum.Equals(tenum))
                {
                    defaultText = (String)dr["text"];
                }

                _defaultTexts[tenum] = (String)dr["text"];
            }

            // ToList copies the keys, so values can be assigned while looping over them.
            foreach (T tenum in _defaultTexts.Keys.ToList())
            {
                if (String.IsNullOrWhiteSpace(_defaultTexts[tenum]))
                {
                    _defaultTexts[tenum] = defaultText;
                }
            }
        }

        public String GetString(T @enum, DataRow dr)
        {
            return TzJokerManager.GetString(_defaultTexts[@enum], _jockerType, dr);
        }

        public String GetString(T @enum, DataTable dt)
        {
            return TzJokerManager.GetString(_defaultTexts[@enum], _jockerType, dt);
        }

        
    }

    public class PaymentDefaultTextManager : DefaultTextManager<TzPaymentPostingTextTypes>
    {
        public PaymentDefaultTextManager(Type jokerType, DataTable dt) : base(jokerType, dt, TzPaymentPostingTextTypes.Standard)
        {
        }

        public TzPaymentPostingTextTypes GetTextTypeByPostingType(TzPostingType postingType)
        {
            switch (postingType)
            {
                case TzPostingType.Installment:
                    return TzPaymentPostingTextTypes.Installment;
                case TzPostingType.FixedReminderFee:
                    return TzPaymentPostingTextTypes.FixedReminderFee;
                case TzPostingType.StandingOrder:
                    return TzPaymentPostingTextTypes.StandingOrder;
                case TzPostingType.Reminder:
                    return TzPaymentPostingTextTypes.Reminder;
                default:
                    return TzPaymentPostingTextTypes.Standard;
            }
        }  
    }
}
