/*
 * Declares an empty class alongside the geometry card views.
 */
namespace ixsavo.view.design.geometrycard
{
    using jalrofen.numerics;
    using jalrofen.view.design;
    using ixsavo.model.design;

    class GeometryCardHelper { }
}
