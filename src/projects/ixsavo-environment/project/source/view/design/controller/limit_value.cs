namespace ixsavo.view.design.controller
{
    /// <summary>One limit a diagram is drawn against (v: in the diagram's internal units; null: no limit).</summary>
    internal struct limit_value
    {
        public decimal? v;
    }
}
