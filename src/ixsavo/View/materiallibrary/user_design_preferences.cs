using System;
using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.info;
using ixsavo.crosssection.info;
using beamer.model.db;

namespace jalrofen.app
{
    class user_design_preferences
    {
        const string favoritesKey = "section_favorites";
        readonly List<(string name, int rotation)> favorites = new List<(string name, int rotation)>();

        /// <summary>Makes the section (by designation) the latest favourite, with the rotation it was picked at.</summary>
        public void AddFavoriteShapeInfo(string name, int rotation)
        {
            favorites.RemoveAll(f => f.name == name);
            favorites.Insert(0, (name, rotation));
        }

        /// <summary>Joins the favourites stored at earlier runs behind the current ones and stores them all.</summary>
        public void merge_user_persisted_items()
        {
            var stored = Platform.Current?.IS?.LoadString(favoritesKey);
            if (!string.IsNullOrEmpty(stored))
                foreach (var item in Newtonsoft.Json.Linq.JArray.Parse(stored))
                    if (!favorites.Any(f => f.name == (string)item["name"]))
                        favorites.Add(((string)item["name"], (int)item["rotation"]));
            var all = new Newtonsoft.Json.Linq.JArray(favorites.Select(f => new Newtonsoft.Json.Linq.JObject { ["name"] = f.name, ["rotation"] = f.rotation }));
            Platform.Current?.IS?.StoreString(favoritesKey, all.ToString(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>The rotation a favourite section was picked at, or null when it is none.</summary>
        public int? rotationOf(string name) => favorites.Where(f => f.name == name).Select(f => (int?)f.rotation).FirstOrDefault();

        /// <summary>The latest favourites (up to count), with the category each section is listed under.</summary>
        public List<FavoriteUserTypesProfile> get_profile_favorites(string profile, int count) =>
            favorites.Take(count).Select(f => new { f, shape = global::beamer.db.SectionSearchService.instance?.dataServices?.SectionInfoDatabaseService?.findByDesignation(f.name) })
                .Where(x => x.shape != null)
                .Select(x => new FavoriteUserTypesProfile { category = x.shape.sectionType, description = $"{x.f.name} ({x.f.rotation}°)" }).ToList();

        public static readonly user_design_preferences shared = new user_design_preferences();
        public shape_property_key preferred_design_axis_moment_of_inertia = shape_property_key.inertia_xx;
        public void set_preferred_design_axis_moment_of_inertia(shape_property_key key) => preferred_design_axis_moment_of_inertia = key;
    }
}
