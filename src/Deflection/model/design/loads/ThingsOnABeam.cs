using System;
using jalrofen.numerics;
using Newtonsoft.Json;
using ixsavo.model.design.loads.support;

namespace ixsavo.model.design.loads
{
	// Between the design's things on the beam (supports, point and distributed loads) and the beam palette's
	// models of their kinds (AbstractLoadOrSupportModel, named by LoadModelNames).
	internal static class ThingsOnABeam
	{
		extension(IThingOnABeam thing)
		{
			// The palette model of the thing's kind; setting it changes the thing's kind (a support made a spring gets a stiffness).
			public AbstractLoadOrSupportModel constraint
			{
				get
				{
					var palette = paletteFor(thing.type);
					if (thing is LoadModel load)
						palette.value_after_username = load.magnitude.value;
					else if (thing is ConstraintModel support)
						palette.didNotSubmitValue = support.springConstantY == null; // a support has a value of its own only as a spring
					return palette;
				}
				set
				{
					switch (thing)
					{
						case ConstraintModel support:
							support.type = value.model_name_02;
							if (value is SpringSupport && support.springConstantY == null) // a spring keeps its stiffness, else takes the palette model's
								support.springConstantY = new value_with_units(value.value_after_username, MeasurementType.ForcePerLength);
							break;
						case LoadModel load: load.type = value.model_name_02; break;
						case LoadModelEx load: load.type = value.model_name_02; break;
					}
				}
			}

			// A copy of the thing, with the same id.
			public IThingOnABeam copy() => (IThingOnABeam)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(thing), thing.GetType());
		}

		// The palette model of the kind named (one of LoadModelNames).
		public static AbstractLoadOrSupportModel paletteFor(string name)
		{
			switch (name)
			{
				case LoadModelNames.FIXED: return new FixedSupport();
				case LoadModelNames.HINGE: return new HingeSupport();
				case LoadModelNames.SPRING_SUPPORT: return new SpringSupport { value_after_username = 200 }; // the beam palette's stiffness (AddLoadButtons)
				case LoadModelNames.GERBER: return new GerberSupport();
				case LoadModelNames.FORCE: return new ForceLoad();
				case LoadModelNames.MOMENT: return new MomentLoad();
				case LoadModelNames.DISTRIBUTED_FORCE: return new DistributedForceLoad();
				default: return new SimpleLoad();
			}
		}

		// A new thing of the palette model's kind, at its place (percent of the length) on a beam of the length.
		public static IThingOnABeam thingFor(AbstractLoadOrSupportModel palette, value_with_units beamLength)
		{
			var at = new value_with_units(beamLength.value * palette.beam_length_percent / 100, beamLength.units, beamLength.displayUnits);
			var id = Guid.NewGuid().ToString();
			switch (palette.model_name_02)
			{
				case LoadModelNames.FORCE:
					return new LoadModel { id = id, type = LoadType.Force, position = at, magnitude = new value_with_units(palette.value_after_username, MeasurementType.Force) };
				case LoadModelNames.MOMENT:
					return new LoadModel { id = id, type = LoadType.Moment, position = at, magnitude = new value_with_units(palette.value_after_username, MeasurementType.Moment) };
				case LoadModelNames.DISTRIBUTED_FORCE:
					var start = new value_with_units(Math.Max(0, at.value - beamLength.value / 4), beamLength.units, beamLength.displayUnits);
					var intensity = new value_with_units(palette.value_after_username, MeasurementType.ForcePerLength);
					return new LoadModelEx { id = id, type = LoadType.Distributed, position1 = start, position2 = at, magnitude1 = intensity, magnitude2 = intensity };
				case LoadModelNames.SPRING_SUPPORT: // with the palette's stiffness
					return new ConstraintModel { id = id, type = palette.model_name_02, position = at, springConstantY = new value_with_units(palette.value_after_username, MeasurementType.ForcePerLength) };
				default:
					return new ConstraintModel { id = id, type = palette.model_name_02, position = at };
			}
		}
	}
}
