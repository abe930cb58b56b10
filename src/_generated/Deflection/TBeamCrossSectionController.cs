using beamer.model.crosssection;
using jalrofen.numerics;
using jalrofen.structures;

namespace beamer.crosssection.controller
{
    class TBeamCrossSectionController : CrossSectionController
    {
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> TotalHeight;
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> MiddleSectionThickness;
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> TopSectionLength;
        readonly CrossSectionModelBinding<TBeamCrossSectionModel> TopSectionThickness;
    }
}
