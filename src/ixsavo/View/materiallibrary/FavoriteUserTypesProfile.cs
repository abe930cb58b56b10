using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.crosssection.info
{
    /// <summary>A favourite section of the user's: the category it is listed under and how it reads.</summary>
    class FavoriteUserTypesProfile
    {
        public string category;
        public string description;
    }
}
