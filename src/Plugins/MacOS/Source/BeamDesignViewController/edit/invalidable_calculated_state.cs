using System;

namespace ixsavo.model.design
{
    /// <summary>How a design value the program may calculate shows on its card: calculated, with or without the user's input shown, or an input in error.</summary>
    enum invalidable_calculated_state
    {
        CalculatedWithoutInputDisplayed,
        CalculatedWithInputDisplayed,
        ErrorInput,
    }
}
