using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit
{
    public record CockpitModuleDto
    {
        /// <summary>
        /// Both lists start empty, so a payload omitting them yields empty lists rather than null.
        /// </summary>
        public List<CategoryModuleDto> Categories { get; set; } = [];

        /// <summary>
        /// List of favourites for the user.
        /// </summary>
        public List<CockpitFavoriteDto> UserCockpitFavourites { get; set; } = [];
    }
}
