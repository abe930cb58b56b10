/*
 * Reads and writes the moment sign flag through a user_context created on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.settings
{
	/// <summary>The user's design conventions: the moment sign convention, kept in the user's settings.</summary>
	class design_constraints
	{
		public struct option { public bool value; }

		/// <summary>
		/// Each read creates a new user_context and takes its current flag.
		/// </summary>
		public option invertMomentSign => new option { value = new user_context().flipMomentSign };

		public bool tryReadInvertMomentSignFromString(string text)
		{
			// Only lowercase "yes" and "no" are accepted, so "Yes" or " no" return false and
			// change nothing.
			if (text != "yes" && text != "no")
				return false;
			var context = new user_context();
			context.flipMomentSign = text == "yes";
			return true;
		}
	}
}
