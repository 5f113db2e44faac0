/*
 * Wraps a last-login timestamp so it sorts by date and displays as date and time, or as localized
 * never-logged-in text when its date equals the SQL minimum date.
 */
using System;
using IxtaVik;

namespace TelbeNix.UserManagement
{
    internal class LoginValue : IComparable
    {
        public readonly DateTime date;
        public LoginValue(DateTime date)
        {
            this.date = date;
        }

        public override string ToString()
        {
            if (date.Date == TzDataColumn.SqlMinDateTime)
            {
                return TzLocalization.CreateText(284192, "Never been logged in");
            }
            return date.ToShortDateString() + " / " + date.ToLongTimeString();
        }

        public int CompareTo(object obj)
        {
            LoginValue l = (LoginValue)obj;
            return date.CompareTo(l.date);
        }
    }
}
