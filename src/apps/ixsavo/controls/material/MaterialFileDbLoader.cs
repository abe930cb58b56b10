/*
 * Declares MaterialFileDbLoader, which holds only two private relative directory paths.
 */
namespace ixsavo.material {


    static class MaterialFileDbLoader
    {
        private const string dbDir = "db/materials";
        private const string recordDir = "db/material";
    }
}
