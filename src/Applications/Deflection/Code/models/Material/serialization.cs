namespace jalrofen.serialization {
	/// <summary>Serialization helpers; material_db_record and material_db_record_dao name it (nothing from it is used yet).</summary>
	static class serialization {
	}
}
