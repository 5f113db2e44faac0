/*
 * Filter fields of the bank connection setup table; each member names a column and gives its field
 * type through TzField.
 */
namespace IxtaVik
{
    [TzSetupTable(TzTable.BankConnection)]
    public enum BankConnectionFilter
    {
        [TzField("Id", TzFieldType.Integer1m)]
        Id = 0,
        [TzField("Name", TzFieldType.String, 1, 0)]
        Name = 1,
        [TzField("Description", TzFieldType.String, 1, 0)]
        Description = 2,
        [TzField("BankSettingsType", TzFieldType.Integer0)]
        BankSettingsType = 3
    }
}
