/*
 * Rotation kinds for a section; only manual rotation is defined.
 */
using System;
using System.Collections.Generic;

namespace ixsavo.view.crosssections.library
{
    enum RotationType { Manual }
}
