/*
 * Lists two organisation identifier categories, CHE and ADM.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public enum UidOrganisationIdCategorie
{
    CHE,
    ADM
}
