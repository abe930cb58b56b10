using jalrofen.app;
using jalrofen.config;
using ixsavo.app;
using ixsavo.model;

namespace ixsavo.api {

    internal class ExportLinkService {

    }
}
