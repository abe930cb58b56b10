using beamer.model.material;
using jalrofen.config;

namespace ixsavo.model.design
{
    partial class BeamAnalysisFile
    {
        /// <summary>
        /// Takes a material from the library: a reference to its record, its elastic modulus, weight density and
        /// strengths (bending: the extreme fibre stresses where the record gives them; shear: the shear yield
        /// strength, else the ultimate shear strength). Values stay in internal units, as every value of the design;
        /// the user's <paramref name="units"/> apply when they are shown.
        /// </summary>
        public void applyMaterial(material_db_record record, LightweightUserUnitsFacade units)
        {
            this.material = new material_model
            {
                reference = new material_reference { id = record.id, autoSelected = false },
                renderHint = record.category,
                elasticModulus = record.elasticModulus,
                weightDensity = record.weightDensity,
                bendingStrength = record.extremeFiberStress,
                negativeBendingStrength = record.extremeFiberStressNegative,
                shearStrength = record.yieldStrengthShear ?? record.ultimateStrengthShear,
                yieldStrength = record.yieldStrength,
            };
        }
    }
}
