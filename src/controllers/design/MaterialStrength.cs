/*
 * Declares a static class for material strength in the cross-section namespace, with no members.
 */
using beamer.analysis;
using beamer.crosssection.info;
using beamer.crosssection.strength;
using beamer.model.app;
using beamer.model.crosssection;
using beamer.model.material;
using jalrofen.util;
using ixtaro.ixsavo.view.app;
using materiallibrary;
using ixsavo.crosssection;
using ixsavo.model;
using ixsavo.model.material;
using ixsavo.view.materiallibrary;

namespace ixsavo.crosssection
{
    static class MaterialStrength
    {
    }
}
