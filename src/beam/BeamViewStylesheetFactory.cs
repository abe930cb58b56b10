/*
 * Builds the beam view stylesheets, one getter per card or mode. Every read of a getter makes a
 * new stylesheet and a new error colorizer, compiled from a declaration that paints strokes in the
 * error red for the frame project code. The two interactive getters set the same values. The card
 * getters turn off deflection labels, deflection lines and selection highlight, use a teal colour
 * for bending stiffness, and size the change-constraints buttons for their card.
 */
using jalrofen.drawing;
using jalrofen.extensions.system.drawing;
using jalrofen.numerics.units;
using jalrofen.vectors;

namespace ixsavo.view.beam {
	/// <summary> Factory methods for <see cref = "beam_view_stylesheet" /> instances. </summary>
	static partial class BeamViewStylesheetFactory {
		/// <summary>
		/// Dark foreground with translucent near-black stalks 7.5 high. Reaction arrows, deflection
		/// labels, deflection lines and selection highlight are all on, and bending stiffness keeps
		/// the foreground colour.
		/// </summary>
		public static beam_view_stylesheet readOnlyInteractive {
			get {
				// Built anew on each read of the property, so two reads never hand out the same
				// colorizer instance.
				var errorColorizer = new declarations_context()
					.declareParam(param_name.project_code, project_code.Frame)
					.design<stroke_design, ColorizerInput> (_=>Color.RED_ERROR)
					.compile();
				return new beam_view_stylesheet {
					errorColorizer = errorColorizer,
					stalkColor = (_, _1)=>new Color(3, 0, 0, 0.75),
					stalkUIHeight = 7.5,
					foreground_color = Color.BLACK,
					overriding_foreground_color_for_bending_stiffness = None,
					showReactionArrows = true,
					showDeflectionLabels = true,
					showDeflectionLines = true,
					enableSelectionHighlight = true,
				};
			}
		}


		/// <summary>
		/// Holds exactly the same values as readOnlyInteractive. Editing one does not change the
		/// other, so keep them in step by hand when both should match.
		/// </summary>
		public static beam_view_stylesheet editableClassic {
			get {
				var errorColorizer = new declarations_context()
					.declareParam(param_name.project_code, project_code.Frame)
					.design<stroke_design, ColorizerInput> (_=>Color.RED_ERROR)
					.compile();
				return new beam_view_stylesheet {
					errorColorizer = errorColorizer,
					stalkColor = (_, _1)=>new Color(3, 0, 0, 0.75),
					stalkUIHeight = 7.5,
					foreground_color = Color.BLACK,
					overriding_foreground_color_for_bending_stiffness = None,
					showReactionArrows = true,
					showDeflectionLabels = true,
					showDeflectionLines = true,
					enableSelectionHighlight = true,
				};
			}
		}
		
		/// <summary>
		/// Card on a dark background: white foreground and half-transparent white stalks, with the
		/// load buttons set 112.5 in from the sides.
		/// </summary>
		public static beam_view_stylesheet readonlyCreateNewCard{
            get{

                var errorColorizer = new declarations_context()
                    .declareParam(param_name.project_code, project_code.Frame)
                    .design<stroke_design, ColorizerInput>(_ => Color.RED_ERROR)
                    .compile();

				
				
                // The stroke is 2 on phones and 3 elsewhere. The change-constraints button height
                // is 23 doubled, which is 46, in a 55-high row.
                return new beam_view_stylesheet{
                    
                        errorColorizer = errorColorizer,
						loadButtonSideOffset = 112.5,
                        showReactionArrows = true,
                        showDeflectionLabels = false,
                        showDeflectionLines = false,
                        enableSelectionHighlight = false,
                        stalkUIHeight = 7.5,
                        foreground_color = Color.WHITE,
                        overriding_foreground_color_for_bending_stiffness = Color.DEEP_TEAL,
                        stalkColor = (_, _1)=>Color.WHITE.withAlpha(0.5),
                        stroke_width = new feature_dependent<double>(onPhones, 2, atAllOtherTimes: 3),
						changeConstraintsButtonWidth = 27.5,
						changeConstraintsButtonHeight = 23.0 * 2.0,
						changeConstraintsButtonSpacing = 17.5,
						changeConstraintsButtonStroke = 2.25,
						changeConstraintsButtonCircleInnerPadding = 4.0,
						changeConstraintsRowButtonHeight = 55.0,
					};
				}
			}

        /// <summary>
        /// Light-background variant of the card. Foreground, reaction lines and stalks are a slate
        /// colour, stalks are twice as tall (15), strokes are 3 everywhere, the constraint buttons
        /// are small 7.5 squares in a 35-high row, and distributed force and moment markers are not
        /// shown.
        /// </summary>
        public static beam_view_stylesheet readonlyCreateNewCardLightBackground{
            get{

                var errorColorizer = new declarations_context()
                    .declareParam(param_name.project_code, project_code.Frame)
                    .design<stroke_design, ColorizerInput>(_ => Color.RED_ERROR)
                    .compile();


                return new beam_view_stylesheet{

                    errorColorizer = errorColorizer,
                    loadButtonSideOffset = 112.5,
					showReactionArrows = true,
                    showDeflectionLabels = false,
                    showDeflectionLines = false,
                    enableSelectionHighlight = false,
                    stalkUIHeight = 15.0,
					stroke_width = new feature_dependent<double>(onPhones, 3, atAllOtherTimes: 3),
                    foreground_color = new Color(62, 74, 81),
                    overriding_foreground_color_for_bending_stiffness = Color.DEEP_TEAL,
                    reactionLineColor = new Color(62, 74, 81),
                    stalkColor = (_, _1) => new Color(62, 74, 81).withAlpha(0.5),
					changeConstraintsButtonWidth = 7.5,
					changeConstraintsButtonHeight = 7.5,
					changeConstraintsButtonSpacing = 10,
					changeConstraintsButtonStroke = 4.0,
					changeConstraintsButtonCircleInnerPadding = 4.0,
					changeConstraintsRowButtonHeight = 35.0,
					canDisplayDistributedForceMarker = false,
					canDisplayDistributedMomentMarker = false,
                };
            }
        }
		
		/// <summary>
		/// Matches the light-background card except that reaction lines are light brown and the
		/// constraint buttons keep the larger 27.5 by 46 size with 17.5 spacing.
		/// </summary>
		public static beam_view_stylesheet readonlySimplifiedCard{
			get{
				var errorColorizer = new declarations_context()
				.declareParam(param_name.project_code, project_code.Frame)
					.design<stroke_design, ColorizerInput>(_=>Color.RED_ERROR)
					.compile();
				return new beam_view_stylesheet{
					
					errorColorizer = errorColorizer,
					loadButtonSideOffset = 112.5,
					showReactionArrows = true,
					showDeflectionLabels = false,
					showDeflectionLines = false,
					enableSelectionHighlight = false,
					stalkUIHeight = 15.0,
					stroke_width = new feature_dependent<double>(onPhones, 3, atAllOtherTimes:3),
					foreground_color = new Color(62, 74, 81),
					overriding_foreground_color_for_bending_stiffness = Color.DEEP_TEAL,
					reactionLineColor = Color.lightBrown,
					stalkColor = (_, _1)=>new Color(62, 74, 81).withAlpha(0.5),
					changeConstraintsButtonWidth = 27.5,
					changeConstraintsButtonHeight = 23.0 * 2.0,
					changeConstraintsButtonSpacing = 17.5,
					changeConstraintsButtonStroke = 2.25,
					changeConstraintsButtonCircleInnerPadding = 4.0,
					changeConstraintsRowButtonHeight = 55.0,
					canDisplayDistributedForceMarker = false,
					canDisplayDistributedMomentMarker = false,
				};
			}
		}
	}
}
