/*
 * A horizontally scrolling strip of CardView cards from which the user starts a design. create
 * adds one card, then populateAllCards uses it and appends more: a blank card, four templates
 * built from the user's section preferences, and one Recent card per model in the user context's
 * BeamModels. userContext must therefore be set before create. The onNewCardClicked setter passes
 * its handler to every card already held, and populateAllCards copies the current handler into the
 * cards it fills. LayoutSubviews places the cards side by side, sizes them from the strip's
 * height, and sets the scrollable content size.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrofen.view;
using jalrofen.app;
using jalrofen.persistence;

using ixsavo.persistence;
using ixsavo.model.design;
using jalrofen.config;
using System.Drawing;
using jalrofen.core;
using jalrofen.nat;
using jalrofen.numerics;
using static ixsavo.view.home.BeamerViewDefn;

namespace ixsavo.view.home
{
    internal class CreateNewModelView : PortableHorizontalScrollView
    {
        user_context _userContext;

        public user_context userContext { set => _userContext = value; }

        /// <summary>
        /// Holds the blank card, then the templates, then the Recent cards. The first five cards
        /// line up by index with newModelFactories.
        /// </summary>
        List<CardView> cards = new List<CardView>();

        Action<BeamAnalysisModel> _onNewCardClicked;

        /// <summary>
        /// Used both as the first card's top offset and as extra width added to each card in
        /// LayoutSubviews.
        /// </summary>
        double cardPadding => 35;

        public Action<BeamAnalysisModel> onNewCardClicked
        {
            set
            {
                _onNewCardClicked = value;
                // Cards added later get the handler from populateAllCards, which reads
                // _onNewCardClicked.
                foreach (var card in cards) card.onNewCardClicked = value;
            }
        }

        public override void create()
        {
            base.create();
            // Only a starting frame for the blank card. LayoutSubviews replaces every card's
            // bounds.
            cards.Add(new CardView() { bounds = new double[] { 70, cardPadding, 150, cardAspectRatio * 150 } });
            populateAllCards();
        }

        public override void wireEvents()
        {
            base.wireEvents();

            foreach (var card in cards)
            {
                card.wireEvents();
            }
        }

        public override void unwireEvents()
        {
            base.unwireEvents();
            foreach (var card in cards)
            {
                card.unwireEvents();
            }
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            double boundsHeight = frame.height;

            // This equals 10 × beamHeight × the millimetre ReferenceConversion. It is the extra
            // height per card used when counting how many cards fit.
            double k = 10f * beamHeight / (1 / LengthUnits.Millimeter.ReferenceConversion);
            // The number of card heights that fit in the strip, never less than 1. For example, a
            // height of 300 against a per-card need of 150 gives 2.
            int numPerView = Math.Max(1, (int)(boundsHeight / (cardPadding + beamWidth / cardAspectRatio + k)));
            double cardArea = (boundsHeight - cardPadding);
            double cardHeight = cardArea / (double)numPerView;
            // With a height of 300 and 2 per view, cardHeight is (300 − 35) / 2 = 132.5. The width
            // is then 35 + 132.5 / cardAspectRatio.
            double cardWidth = cardPadding + (double)cardHeight / cardAspectRatio;
            int i = 0;

            int totalCards = cards.Count;
            // The content is as wide as all cards together, so scrolling reaches the last one.
            documentArea = new SizeF((float)(totalCards * cardWidth), (float)boundsHeight);
            float cardXOffset = 0f;
            float cardYOffset = 0f;
            foreach (var card in cards)
            {
                double xLocation = cardXOffset + i * cardWidth;
                // Cards touch each other edge to edge, and each one takes the strip's full height.
                // The 35 of padding is part of each card's width.
                card.bounds = new double[] { xLocation, cardYOffset, cardWidth, boundsHeight };
                i++;
            }


        }

        void populateAllCards()
        {
            var newModelFactories = new Func<BeamAnalysisModel>[] {
                () => new BeamAnalysisFile(),
                () => new UShape("recentModel")
                .set(_userContext.preferences_section,
                        cs=>cs.ushape_workingFlangeWidth, ym=>ym.flangeWidth,
                        cs=>cs.ushape_workingFlangeThickness, ym=>ym.flangeThickness,
                        cs=>cs.ushape_workingWebDepth, ym=>ym.webDepth,
                        cs=>cs.ushape_workingWebThickness, ym=>ym.webThickness),
                () => new IShape("recentModel")
                .set(_userContext.preferences_section,
                        cs=>cs.ishape_workingFlangeWidth, ym=>ym.flangeWidth,
                        cs=>cs.ishape_workingFlangeThickness, ym=>ym.flangeThickness,
                        cs=>cs.ishape_workingWebDepth, ym=>ym.webDepth,
                        cs=>cs.ishape_workingWebThickness, ym=>ym.webThickness),
                () => new TBeam("recentModel")
                .set(_userContext.preferences_section,
                        cs=>cs.tbeam_workingFlangeWidth, ym=>ym.flangeWidth,
                        cs=>cs.tbeam_workingFlangeThickness, ym=>ym.flangeThickness,
                        cs=>cs.tbeam_workingWebDepth, ym=>ym.webDepth,
                        cs=>cs.tbeam_workingWebThickness, ym=>ym.webThickness),
                () => new CircularBeam("recentModel")
                .set(_userContext.preferences_section,
                        cs=>cs.circle_workingOuterDiameter, ym=>ym.outerDiameter,
                        cs=>cs.circle_workingWallThickness, ym=>ym.wallThickness)
            };
            int i = 0;
            foreach (var factory in newModelFactories)
            {
                // Cards beyond those already in the list are appended. Only the blank card exists
                // when create calls this method.
                if (i >= cards.Count) cards.Add(new CardView());
                var card = cards[i];
                addSubviews(card);
                // Each click passes a fresh factory result through ModelInitService.initModel.
                // Each card captures its own factory.
                card.setDesignModel(() => ixsavo.beam.ModelInitService.initModel(factory()));
                // Slots 1 to 4 take templateNames 0 to 3 in the same order as the factories.
                if (i > 0) card.text = templateNames[i - 1]; // the blank card keeps its "Create New..."
                card.onNewCardClicked = _onNewCardClicked;
                ++i;
            }
            foreach (var previousModel in _userContext.BeamModels)
            {
                var card = new CardView();
                cards.Add(card);
                AddChild(card);
                card.text = "Recent";
                // A Recent card returns the same stored model instance on every click.
                card.setDesignModel(() => previousModel);
                card.onNewCardClicked = _onNewCardClicked;
            }
            // Calls wireEvents on the cards from index i onward, which are the Recent cards added
            // above.
            foreach (var c in new List<CardView>(cards).GetRange(i, cards.Count - i))
                wireViewForControlEvents(c);
            Invalidate();
        }

        // The scrolled content's size.
        SizeF documentArea { set => contentSize = new jalrofen.vectors.Vector(value.Width, value.Height); }

        // The template cards' names, after the blank card.
        static readonly string[] templateNames = { "U-channel", "I-beam", "T-beam", "Circular" };

        // A card shown after the others, and its click handled.
        void AddChild(CardView card) => addSubviews(card);
        /// <summary>
        /// Hooks the card's click handler.
        /// </summary>
        void wireViewForControlEvents(CardView card) => card.wireEvents();

    }
}
