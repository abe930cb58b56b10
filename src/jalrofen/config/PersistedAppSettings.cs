/*
 * Holds the settings as stored: user units keyed by string, the names of enabled databases and
 * optional number-format and moment-sign settings.
 */
using System.Collections.Generic;

using Foundation;
using Newtonsoft.Json;
using YamlDotNet.RepresentationModel;

using jalrofen.utils;
using jalrofen.numerics;

namespace jalrofen.config
{
	internal class PersistedAppSettings
	{
		Dictionary<string, unit_info> _userUnits;
		string[] _enabledDatabases;
		/// <summary>
		/// The nullable fields let a stored file leave out a setting, which reads as null rather
		/// than as 0 or false.
		/// </summary>
		int? _significantFigures;
		string _notation;
		bool? _flipMomentDiagram;

		public Dictionary<string, unit_info> userUnits { get => this._userUnits; set => this._userUnits = value; }
		public string[] enabledDatabases { get => this._enabledDatabases; set => this._enabledDatabases = value; }
		public int? significantFigures { get => this._significantFigures; set => this._significantFigures = value; }
		public string notation { get => this._notation; set => this._notation = value; }
		public bool? flipMomentDiagram { get => this._flipMomentDiagram; set => this._flipMomentDiagram = value; }
	}
}
