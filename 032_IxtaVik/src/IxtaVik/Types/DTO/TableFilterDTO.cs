/*
 * Carries two filter strings for a table load; the party variant adds a person role.
 */
namespace IxtaVik.Types.DTO
{
    public class TableFilterDTO
    {
        public string SelFilter { get; set; }
        public string FrnFilter { get; set; }
    }

    public class PartyLoadFilterDTO : TableFilterDTO
    { 
        public TzPersonRole PersonRole { get; set; }
    }
}
