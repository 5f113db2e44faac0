/*
 * Data holder for one column error of an account. Its string fields start empty rather than null.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

public class ColumnError
{
    public int AccountId { get; set; }
    public string AccountName { get; set; } = string.Empty;
    public string ColumnId { get; set; } = string.Empty;
    public string ErrorColumnId { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
    
    /// <summary>
    /// For example, AccountName "A" and AccountId 3 give "Account=A (Id=3), ColumnId=...,
    /// ErrorColumnId=..., Message=...".
    /// </summary>
    public override string ToString()
    {
        return $"Account={AccountName} (Id={AccountId}), ColumnId={ColumnId}, ErrorColumnId={ErrorColumnId}, Message={Message}";
    }
}
