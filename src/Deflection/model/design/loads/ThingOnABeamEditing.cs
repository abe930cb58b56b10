using System;
using jalrofen.numerics;

namespace ixsavo.model.design.loads
{
	// A thing on the beam as the load editor (LoadEditView) reads and writes it: its first and second positions (a
	// thing at one position has it as both), its designation, and the thing as one of another class.
	internal static class ThingOnABeamEditing
	{
		extension(IThingOnABeam thing)
		{
			public value_with_units position1
			{
				get => thing is LoadModelEx distributed ? distributed.position1 : thing.displayReferencePosition;
				set => setPosition(thing, value, true);
			}

			public value_with_units position2
			{
				get => thing is LoadModelEx distributed ? distributed.position2 : thing.displayReferencePosition;
				set => setPosition(thing, value, false);
			}

			/// <summary>The designation the editor shows the thing's inputs by (LoadModel, LoadModelEx, ConstraintModel constants).</summary>
			public string designation => thing switch
			{
				LoadModel load => load.designation,
				LoadModelEx => LoadModelEx.LINEAR_DISTRIBUTED_LOAD_DESIGNATION,
				ConstraintModel => ConstraintModel.STATIC_CONSTRAINT_DESIGNATION,
				_ => thing?.type
			};

			/// <summary>The thing as one of the class: itself when it is one, else a new one of the class's kind at its
			/// positions, with its id and the beam palette's value of that kind.</summary>
			public IThingOnABeam castTo(Type kind)
			{
				if (kind.IsInstanceOfType(thing)) return thing;
				if (kind == typeof(LoadModelEx))
				{
					var intensity = new value_with_units(ThingsOnABeam.paletteFor(LoadModelNames.DISTRIBUTED_FORCE).value_after_username, MeasurementType.ForcePerLength);
					return new LoadModelEx { id = thing.id, type = LoadType.Distributed, position1 = thing.position1, position2 = thing.position2, magnitude1 = intensity, magnitude2 = intensity };
				}
				if (kind == typeof(LoadModel))
					return new LoadModel { id = thing.id, type = LoadType.Force, position = thing.position1, magnitude = new value_with_units(ThingsOnABeam.paletteFor(LoadModelNames.FORCE).value_after_username, MeasurementType.Force) };
				return new ConstraintModel { id = thing.id, type = LoadModelNames.SIMPLE, position = thing.position1 };
			}
		}

		static void setPosition(IThingOnABeam thing, value_with_units value, bool first)
		{
			switch (thing)
			{
				case LoadModelEx distributed: if (first) distributed.position1 = value; else distributed.position2 = value; break;
				case LoadModel load: load.position = value; break;
				case ConstraintModel support: support.position = value; break;
				case global::ixsavo.view.design.ruler.RulerPseudoModel ruler: ruler.position = value; break;
			}
		}
	}
}
