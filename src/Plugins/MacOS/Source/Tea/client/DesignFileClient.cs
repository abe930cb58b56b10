/*
 * Deletes a design by id from the "design" collection through the user context's persistence
 * service, then sends the design-file-deleted event; the event follows the delete call, so a
 * delete that throws sends none.
 */
using System;

using jalrofen.app;
using jalrofen.config;
using jalrofen.util.expression;
using jalrofen.numerics;

using beamer.model.load;
using beamer.model.design;
using beamer.model.calculation;
using beamer.model.calculation.results;
using beamer.model.constraints;
using beamer.util;

using ixsavo.model.design;
using ixsavo.view.app;
using ixsavo.view.client.dao;
using ixsavo.view.persistence;
using Math = System.Math;
using ixsavo.model.frame;

namespace ixsavo.view.client
{
    static class DesignFileClient {
        
        public static void deleteFile(string id, user_context userContext) {
            userContext.persistenceService.deleteModelWithId("design", id, userContext);
            UserStory.designFileDeleted(userContext);
        }
    }
}
