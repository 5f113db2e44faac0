/*
 * Maps the zip code setup table's fields; the capitalized names alias earlier members.
 */
using System;

namespace IxtaVik
{
    [TzSetupTable(TzTable.ZipCode)]
    public enum TzZipCodeFilter
    {
        [TzField("zipcodeID", TzFieldType.Integer1m)]
        zipcodeID = 0,
        [TzField("country", TzFieldType.String, 1, 3), TzCoincedenceField()]
        country = 1,
        [TzField("zip", TzFieldType.String, 1, 16), TzCoincedenceField()]
        zip = 2,
        [TzField("city", TzFieldType.String, 1, 35), TzCoincedenceField()]
        city = 3,
        /// <summary>
        /// City equals city (3), Country equals country (1) and ZipCodeId equals zipcodeID (0).
        /// </summary>
        City = city,
        Country = country,
        /// <summary>
        /// ID and ZipCode carry no TzField attribute.
        /// </summary>
        ID = 4,
        [TzField("PrimaryKey", TzFieldType.Integer1m)]
        PrimaryKey = 5,
        ZipCode = 6,
        ZipCodeId = zipcodeID,
    }
}
