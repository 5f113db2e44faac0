/*
 * Declares the outcomes of creating a table and the kinds of table-change notification.
 */
using System.Linq.Expressions;

namespace SQLite
{
    public enum CreateTableResult
    {
        Created,
        Migrated
    }

    public enum NotifyTableChangedAction
    {
        Insert,
        Update,
        Delete
    }
}
