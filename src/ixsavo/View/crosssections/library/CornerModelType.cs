/*
 * Corner models for sections; only the standard corner is defined.
 */
using System;
using System.Collections.Generic;

namespace ixsavo.view.crosssections.library
{
    enum CornerModelType { Standard }
}
