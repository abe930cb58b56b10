namespace ixsavo.model.design.loads
{
	// A load or support as the beam palette places it: where it stands and the value the user gave it.
	internal abstract class AbstractLoadOrSupportModel
	{
		private double _beam_length_percent;
		private double _distance_as_ft;
		private double _value_after_username;
		private bool _didNotSubmitValue;
		private string _label;
		private double _torque_as_lb_ft;

		// One of LoadModelNames.
		public abstract string model_name_02 { get; }

		// The position, in percent of the beam length.
		public double beam_length_percent
		{
			get => _beam_length_percent;
			set => _beam_length_percent = value;
		}

		// The position, in feet from the left end.
		public double distance_as_ft
		{
			get => _distance_as_ft;
			set => _distance_as_ft = value;
		}

		// The magnitude the user entered (force, moment or spring constant).
		public double value_after_username
		{
			get => _value_after_username;
			set => _value_after_username = value;
		}

		// True until the user has entered a value.
		public bool didNotSubmitValue
		{
			get => _didNotSubmitValue;
			set => _didNotSubmitValue = value;
		}

		public string label
		{
			get => _label;
			set => _label = value;
		}

		public double torque_as_lb_ft
		{
			get => _torque_as_lb_ft;
			set => _torque_as_lb_ft = value;
		}

		// Takes the position and value (where it has one) of another load or support, when the user changes its type.
		public void fillWith(AbstractLoadOrSupportModel other)
		{
			_beam_length_percent = other._beam_length_percent;
			_distance_as_ft = other._distance_as_ft;
			if (!other._didNotSubmitValue)
				_value_after_username = other._value_after_username;
			_didNotSubmitValue = other._didNotSubmitValue;
		}
	}
}
