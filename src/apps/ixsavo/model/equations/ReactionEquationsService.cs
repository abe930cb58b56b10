namespace ixsavo.equations {

    class ReactionEquationsService {
        static jalrofen.numerics.NumericValue _ {
            get { return jalrofen.numerics.UnityScalar.get; }
        }

    }
}
