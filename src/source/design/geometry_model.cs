/*
 * An immutable record: readonly fields behind init-only properties, so an edit means a new
 * instance, for example through a with expression.
 */
using jalrofen.numerics;

namespace ixsavo.model.design
{
    record geometry_model
    {
        private readonly string _renderHint;
        private readonly value_with_units _momentOfInertia;
        private readonly value_with_units _area;
        /// <summary>
        /// When null, BeamAnalysisFile treats the rotation as 0.
        /// </summary>
        private readonly cross_section_reference? _reference;
        public string renderHint { get => _renderHint; init { _renderHint = value; } }
        public value_with_units momentOfInertia { get => _momentOfInertia; init { _momentOfInertia = value; } }
        public value_with_units area { get => _area; init { _area = value; } }
        public cross_section_reference? reference { get => _reference; init { _reference = value; } }
    }
}
