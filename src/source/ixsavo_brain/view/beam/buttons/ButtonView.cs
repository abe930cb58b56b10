/*
 * Base for a vertical column of buttons on the beam view. It holds the buttons, sizes them from
 * the view height, and stacks them around a centre line, leaving the slot at skipIndex empty. It
 * then draws them in list order. Subclasses set skipIndex and call layout before base.draw.
 */
using jalrofen.drawing;
using ixsavo.controllers;
using ixsavo.view.beam.controller;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ixsavo.view.beam.buttons
{
    class ButtonView
    {
        public readonly List<LoadButton> Buttons = new List<LoadButton>();

        protected BeamView beamView;
        
        public int skipIndex = 0;

        double ButtonSize
        {
            get
            {
                // Buttons are 1/12 of the view height when metric values are shown on the right,
                // else 1/7. For an 840-high view that is 70 or 120.
                return this.beamView.controller.display_option_metric_on_right ? this.beamView.view_height / 12 : this.beamView.view_height / 7;
            }
        }

        public double height
        {
            get
            {
                // Height counts one slot more than there are buttons, each slot 1.2 button sizes
                // tall. For example, 8 buttons of size 70 give 9 × 84 = 756.
                return (this.Buttons.Count + 1) * ButtonSize * 1.2f;
            }
        }

        public void layout(double buttonViewCenterDatum)
        {
            int index = 0;

            foreach (var button in this.Buttons)
            {
                // Layout also gives each button, and its controller, the beam view and shared
                // data, so a button has neither until its first layout.
                button.loadController.beamView = this.beamView;
                button.beamView = this.beamView;

                // When the index reaches skipIndex it steps over that slot, and every later button
                // moves down by one.
                if (index == skipIndex)
                {
                    index++;
                }

                // Slot fraction is (index + 1) / (Count + 2), never below 0.05. With 8 buttons,
                // index 0 gives 0.1.
                double position = Math.Max(0.05, (index + 1) / (double)(this.Buttons.Count + 2));
                // The x position is a twelfth of the view width when the left and right buttons
                // show, else 15. The y position is the centre line minus half the height, plus the
                // slot fraction times the height. With height 756, slot 0 is at centre − 378 +
                // 75.6.
                button.frame = new rectangle((this.beamView.displayLeftRightButtons ? this.beamView.view_width / 12 : 15), buttonViewCenterDatum - this.height / 2 + (position * ((this.Buttons.Count + 1) * ButtonSize * 1.2)), ButtonSize, ButtonSize);
                button.sharedData = this.beamView.sharedData;
                index++;

            }
        }



        public virtual void draw(IGraphics g)
        {
            foreach (LoadButton button in Buttons)
            {
                button.draw(g);
            }

            // The clip is reset once after all buttons have drawn.
            g.ResetClip();
        }

    }
}
