namespace ixsavo.view.design.ruler
{
    /// <summary>What a ruler label measures: the ruler's model, as a length or a position (the ruler's form of the
    /// cross-section editor's CrossSectionModelBinding).</summary>
    struct RulerModelBinding
    {
        public RulerPseudoModel model;
        public unit_dimension unit_dimension;
    }
}
