/*
 * Declares two static classes, CrossSectionStressCalculator and HighLevelModelTransformer, in the
 * ixsavo.crosssection namespace. Both have empty bodies, so they hold no state and offer no
 * members to call.
 */
using beamer.cantilever;
using beamer.cantilever.analysis;
using beamer.core;
using beamer.crosssection.controller;
using beamer.crosssection.model;
using beamer.model.app;
using beamer.model.calculation;
using beamer.ux;
using jalrofen.core.config;
using jalrofen.data;
using jalrofen.drawing;
using jalrofen.core;
using jalrofen.core.support;
using syneTra.calculation;
using static beamer.core.util;
using static jalrofen.analysis.unit_conversion;
using static jalrofen.core.util;
using static jalrofen.drawing.color;
using CrossSectionSerialization = beamer.crosssection.serialization;
using QuadrantUtils = beamer.calculation.QuadrantUtils;

namespace ixsavo.crosssection
{
	static class CrossSectionStressCalculator
    {
    }

    static class HighLevelModelTransformer
    {
    }
}
