/*
 * Makes fonts of a named family at any size; Helvetica is the only face offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;

namespace jalrofen.core
{
    /// <summary>A typeface; new_instance gives it at a size.</summary>
    class Face
    {
        public static readonly Face Helvetica = new Face("Helvetica");
        readonly string family;
        /// <summary>
        /// Private, so the static fields are the only faces.
        /// </summary>
        Face(string family) => this.family = family;
        public Font new_instance(double size) => new Font(family, size);
    }
}
