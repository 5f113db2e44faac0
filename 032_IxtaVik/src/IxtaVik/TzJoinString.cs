namespace IxtaVik;

/// <summary>
/// One LEFT JOIN of a generated query: the joined table (with its alias) and the two fields it
/// links. Its text is the SQL clause.
/// </summary>
public class TzJoinString
{
    public TzJoinString(string tableName, string tableAlias, string leftField, string rightField)
    {
        TableName = tableName;
        TableAlias = string.IsNullOrEmpty(tableAlias) ? tableName : tableAlias;
        LeftField = leftField;
        RightField = rightField;
    }

    public string TableName { get; }
    public string TableAlias { get; }
    public string LeftField { get; }
    public string RightField { get; }

    public override string ToString() => $" LEFT JOIN [{TableName}] [{TableAlias}] ON {LeftField} = {RightField}";
}
