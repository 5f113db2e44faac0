using System.Data;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The client's default texts: per joker type the numbered texts (textIndex, text) that
    /// postings, payments, reminders and messages are built from, their jokers filled per document.
    /// </summary>
    internal static class OnDefaultText
    {
        /// <summary>The texts of the joker type of the client (-1: the caller's client), in textIndex order.</summary>
        internal static TzCommandError GetTextByType(TzNetClient TZ_CI, TzJokerType jokerType, ref DataTable dt, int clientID = -1)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.DefaultText);
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzDefaultTextFilter.clientFID, TzSQLOperator.Equal, clientID == -1 ? TZ_CI.ClientID : clientID, true);
            dbm.Criteria.Add(TzDefaultTextFilter.jokerType, TzSQLOperator.Equal, (int)jokerType, true);
            dbm.Order.Add(TzDefaultTextFilter.textIndex);
            TzCommandError err = dbm.dbSelect(out DataTable texts);
            if (err == TzCommandError.NoError)
                dt = texts;
            return err;
        }

        /// <summary>GetDefaultText: the caller's client texts, of the joker type the request names if it names one.</summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI)
        {
            DataTable input = TZ_CI.GetDataTableIn(TzTable.DefaultText);
            string type = TzAttributProvider.GetName(TzDefaultTextFilter.jokerType);
            object jokerType = input != null && input.Rows.Count > 0 && input.Columns.Contains(type) ? input.Rows[0][type] : null;
            return TzTableCommands.Get(TZ_CI, TzTable.DefaultText, dbm =>
            {
                if (jokerType is int value)
                    dbm.Criteria.Add(TzDefaultTextFilter.jokerType, TzSQLOperator.Equal, value, true);
                dbm.Order.Add(TzDefaultTextFilter.jokerType);
                dbm.Order.Add(TzDefaultTextFilter.textIndex);
            });
        }

        internal static TzCommandError bllSave(TzNetClient TZ_CI) => TzTableCommands.Save(TZ_CI, TzTable.DefaultText);
    }
}
