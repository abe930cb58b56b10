namespace ixsavo.equations {
    class EquationServices
    {

        readonly ReactionEquationsService reactionEquationsService;

        public EquationServices()
        {
        }

    }
}
