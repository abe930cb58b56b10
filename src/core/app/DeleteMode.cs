/*
 * Modes for replacing stored data; the only one is overwrite.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ixsavo.local_store
{
    enum DeleteMode
    {
        overwrite,
    }
}
