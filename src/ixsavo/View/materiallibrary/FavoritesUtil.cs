using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.crosssection.info;

namespace ixsavo.crosssection.library
{
    /// <summary>Finds the user's favourite for a category of sections.</summary>
    class FavoritesUtil
    {
        const int maxFavorites = 20;

        /// <summary>The latest favourite of the category among the user's favourites, or null.</summary>
        public FavoriteUserTypesProfile favoritesForCategory(string category, Func<int, List<FavoriteUserTypesProfile>> favoritesUpTo) =>
            favoritesUpTo(maxFavorites).FirstOrDefault(f => f.category == category);
    }
}
