/*
 * Writes a design's cross section from user input. Each setter loads the design's cross-section
 * model through getCrossSection, clears its id, replaces its shape and rotation text, then marks
 * it dirty and applies it for the user. setCrossSection takes a ready shape and a whole-degree
 * rotation. setCrossSectionFromTemplate builds both from a debug configuration chosen by a render
 * hint. The setMaterial overload shown forwards to another overload with the xy selection.
 */
using System;
using beamer.brep;
using beamer.crosssection;
using beamer.crosssection.info;
using beamer.math;
using beamer.matrix.commands;
using beamer.matrix.geometries;
using beamer.model;
using beamer.model.crosssection;
using beamer.model.database;
using beamer.model.graph.document;
using beamer.model.graph.diagram;
using beamer.model.material;
using beamer.model.method;
using beamer.model.symbol;
using beamer.plot;
using beamer.plot.cairo;
using beamer.stresscalc;
using command_io=beamer.model.command_io;
using jalrofen.app;
using jalrofen.bitmap;
using jalrofen.bitmap.impl;
using jalrofen.geo;
using jalrofen.geo.impl;
using jalrofen.geo.impl.svg;
using jalrofen.geo.manipulation.attribute;
using jalrofen.geo.math;
using jalrofen.manipulation;
using jalrofen.model;
using group=jalrofen.geo.group;
using jalrofen.numerics;
using jalrofen.strings;
using GraphUI=beamer.model.graph.diagram.UIDiagram;
using NativeInt32=jalrofen.numerics.UnityInt32;
using parse=beamer.model.parse;
using trig=jalrofen.numerics.functions.impl.math_functions;
using witness=beamer.queryresponder.witness;
using jalrofen.numerics.function;
using design=ixsavo.model.design;
using beamer.model.beam;
using DoubleEnum=jalrofen.numerics.NamedDoubleArray;
using beamer.model.debugconfig;
using Converter=jalrofen.numerics.converter_function_1_1;

namespace ixsavo.api {
    static partial class DesignFileEditService {
        public static void setCrossSection( PersistenceService persistence,  user_context userContext,  (string, string) designId, ShapeInfo shape, int degreesClockwise)
        {
            var crossSectionModel = getCrossSection(persistence, userContext, designId);
            crossSectionModel.CrossSection_Id = null;
            crossSectionModel.CrossSection_shapeTxt = shape.render();
            // The rotation text is the degree count as a string with the string returned by ERR1
            // appended after it.
            crossSectionModel.CrossSection_RollOverTxt = degreesClockwise.ToString() + ERR1("mixed units for ROTATION CLOCKWISE");

            // Every field is set before setDirty and apply, so the applied model already holds the
            // new shape and rotation.
            crossSectionModel.setDirty().apply(userContext);
        }

        public static void setCrossSectionFromTemplate(PersistenceService persistence,  user_context userContext,  (string, string) designId, string renderHint)
        {
            var crossSectionModel = getCrossSection(persistence, userContext, designId);
            var debugConfig = command_io.tryFindDebugConfiguration(renderHint);
            var cross = debugConfig.crossSection;
            var document = createDocument(debugConfig);
            // The filter accepts every element of the configured cross section, so the contour is
            // built from all of them.
            var contour = new polygon_contour_factory(document, null).ofFilteredElements(cross, el => true);

            // A rollover of 0 gives 0 degrees directly. Otherwise the chain ends in a sine, and
            // Math.Asin turns it back into degrees rounded to a whole number, so the result lies
            // between -90 and 90; a sine of 0.5 gives 30.
            var degreesClockwise = debugConfig.rollover == 0 ? 0 : 

                        ((double)debugConfig.rollover).startAdding(0.ermes(unit.degree)).
                           setXUnit(unit.radian).
                           map(crosssection_transformate.orthogonalFourSpecialCasesOrNull).
                           sine().approximate(1/200.0).let(sine => 
                        (double)Math.Round( (Math.Asin(sine) * 180 / Math.PI),0));


            crossSectionModel.CrossSection_Id = null;
            // The shape text is the contour rendered by the function that
            // parse.printCrossSectionFunc returns.
            crossSectionModel.CrossSection_shapeTxt =  beamer.model.parse.parse.printCrossSectionFunc()(contour);
            crossSectionModel.CrossSection_RollOverTxt = degreesClockwise.ToString() + ERR3("mixed units");

            crossSectionModel.setDirty().apply(userContext);
        }


        public static void setMaterial(PersistenceService persistence,  user_context userContext,  (string, string) designId, material_db_record material)
        {
            // Uses the xy selection type for the material.
            setMaterial(persistence, userContext, designId, material, selection_type.xy);
        }
    }
}
