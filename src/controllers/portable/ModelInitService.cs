/*
 * Gives model initialisation access to unit settings and init helpers through static properties
 * that build a fresh value on every read.
 */
using jalrofen.app;
using ixsavo.model;
using static ixsavo.model.solver.ixsavo_solver;
using ixsavo.controllers;
using MaterialDao = ixsavo.model.dao.MaterialDao;
using beamer.crosssection.info;
using jalrofen.util.logging;
using ixsavo.model.material;
using beamer.model.material;
using jalrofen.config;
using ixsavo.model.design;
using jalrofen.util;
using jalrofen.utils;
using beamer.model.crosssection;
using ixsavo.view.design.controller;
using jalrofen.ui.operations;
using jalrofen.serialization;
using beamer.crosssection;
using ixsavo.api.legacy;
using beamer.analysis;
using ixsavo.model.dao;
using ixsavo.model.design.list.filters;
using ixsavo.model.providers;
using ixtaro.ixsavo.view.app;

namespace ixtaro.ixsavo.beam
{
    static class ModelInitService
    {
        /// <summary>
        /// Rebuilt from SHConfigurations.shf on each access, so it reflects whatever that
        /// configuration holds when it is read.
        /// </summary>
        static LightweightUserUnitsFacade unitSettings => LightweightUserUnitsFacade.fromConfig(SHConfigurations.shf);

        /// <summary>
        /// Returns a new ModelInitUtils on each access, so no state carries over between reads.
        /// </summary>
        static ModelInitUtils modelInitUtils => new ModelInitUtils();
    }
}
