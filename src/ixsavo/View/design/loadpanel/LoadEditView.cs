using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using jalrofen.config;
using jalrofen.core.config;
using jalrofen.core.application;
using jalrofen.drawing;
using jalrofen.numerics;

using jalrofen.view;
using jalrofen.view.components;

using ixsavo.lang;
using ixsavo.view;
using ixsavo.view.loremipsum;
using ixsavo.view.touch.recognizer;
using ixsavo.view.nls;
using ixsavo.view.components;
using ixsavo.view.design.controller;
using ixsavo.view.design.numpad;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using SI = beamer.localization;

namespace ixsavo.view.design.loadpanel
{
    class LoadEditView : APortableView
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        public LoadEditView()
        {
        }

        BeamDesignViewController _designViewController;

        public BeamDesignViewController designViewController {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _designViewController = value;
            }
        }

        BeamAnalysisModel beamModel { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        ValueWithUnitsInputView position1;
        ValueWithUnitsInputView position2;
        ValueWithUnitsInputView magnitude1;
        ValueWithUnitsInputView magnitude2;

        Dropdown categoryDropdown;
        RoundButtonUIViewEx ellipsisButton;

        protected IThingOnABeam _model;

        string appliedModelType;

        static readonly ILookup<string, DeflectionStrings> loadToStringKeys = new[] {
            new KeyValuePair<string,DeflectionStrings>(LoadModel.MOMENT_CLOCKWISE_1_DESIGNATION,DeflectionStrings.BEAM_LOAD_CLOCKWISE_MOMENT),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.MOMENT_CLOCKWISE_2_DESIGNATION,DeflectionStrings.BEAM_LOAD_CLOCKWISE_MOMENT),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.MOMENT_COUNTERCLOCKWISE_1_DESIGNATION,DeflectionStrings.BEAM_LOAD_COUNTERCLOCKWISE_MOMENT),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.MOMENT_COUNTERCLOCKWISE_2_DESIGNATION,DeflectionStrings.BEAM_LOAD_COUNTERCLOCKWISE_MOMENT),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.FORCE_UP_1_DESIGNATION,DeflectionStrings.BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.FORCE_UP_2_DESIGNATION,DeflectionStrings.BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.FORCE_DOWN_1_DESIGNATION,DeflectionStrings.BEAM_LOAD_UPWARD_PUNCTUAL_FORCE),
            new KeyValuePair<string,DeflectionStrings>(LoadModel.FORCE_DOWN_2_DESIGNATION,DeflectionStrings.BEAM_LOAD_UPWARD_PUNCTUAL_FORCE),
            new KeyValuePair<string,DeflectionStrings>(LoadModelEx.LINEAR_DISTRIBUTED_LOAD_DESIGNATION,DeflectionStrings.BEAM_LINEAR_DISTRIBUTED_LOAD)
        }.ToLookup(k => k.Key, v => v.Value);

        public void applyModel (IThingOnABeam model)
        {
            if (model is LoadModelEx) { applyModel(model as LoadModelEx); return; }
            if (model is LoadModel) { applyModel(model as LoadModel); return; }
            if (model is ConstraintModel) { applyModel(model as ConstraintModel); return; }

            _model = model;
            position1.setValue(model.position1);
            position2.setValue(model.position2);

            applyStyling (model);
        }

        void applyModel(LoadModel model)
        {
            _model = model;
            position1.setValue(model.position1);
            position2.setValue(model.position2);
            magnitude1.setValue(model.force1);

            applyStyling (model);
        }

        void applyModel(LoadModelEx model)
        {
            _model = model;
            position1.setValue(model.position1);
            position2.setValue(model.position2);
            magnitude1.setValue(model.force1);
            magnitude2.setValue(model.force2);

            applyStyling (model);
        }

        void applyModel(ConstraintModel model)
        {
            _model = model;
            position1.setValue(model.position1);
            position2.setValue(model.position2);

            var _forceResult = model.forceReaction();
            var _momentResult = model.momentReaction();

            magnitude1.setValue(_forceResult != null ? _forceResult.force1 : null);

            magnitude2.setValue(_momentResult != null ? _momentResult.force1 : null);

            applyStyling (model);
        }

        string[] availableCategories;
        public static bool enableLoadGroups = true;

        Action _onEditStarted;

        public Action onEditStarted {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _onEditStarted = value;
            }
        }

        theme theme { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        stylesheet editableStyle { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        stylesheet readOnlyStyle { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        double iconSize { [MethodImpl (MethodImplOptions.NoInlining)]
            get; } = 20;

        double iconLeftMargin { [MethodImpl (MethodImplOptions.NoInlining)]
            get; } = 20;

        public override void create()
        {
            categoryDropdown = new Dropdown();
#if __IOS__
            categoryDropdown.hide();
#endif

            position1 = new ValueWithUnitsInputView("x1");
            position1.EditorField = InputValueTag.POS1;
            position1.hide();
            position2 = new ValueWithUnitsInputView("x2");
            position2.EditorField = InputValueTag.POS2;
            position2.hide();

            magnitude1 = new ValueWithUnitsInputView("f1");
            magnitude1.EditorField = InputValueTag.MAG1;
            magnitude1.hide();
            magnitude2 = new ValueWithUnitsInputView("f2");
            magnitude2.EditorField = InputValueTag.MAG2;
            magnitude2.hide();

            if (enableLoadGroups)
            {
                availableCategories = new string[] {

                    SI.Strings.BEAM_LOAD_HEADER_CONSTRAINT,
                    SI.Strings.BEAM_LOAD_HEADER_MOMENT,
                    SI.Strings.BEAM_LOAD_HEADER_FORCE,
                    SI.Strings.BEAM_LOAD_HEADER_DISTRIBUTED_LOAD
                };
            }
            else
            {
                availableCategories = new string[] {
                    
                    SI.Strings.BEAM_LOAD_CLOCKWISE_MOMENT,
                    SI.Strings.BEAM_LOAD_COUNTERCLOCKWISE_MOMENT,
                    SI.Strings.BEAM_LOAD_DOWNWARD_PUNCTUAL_FORCE,
                    SI.Strings.BEAM_LOAD_UPWARD_PUNCTUAL_FORCE,
                    SI.Strings.BEAM_LOAD_LINEAR_DISTRIBUTED_LOAD
				};
			}

            categoryDropdown.DataSource = availableCategories;
            categoryDropdown.Placeholder = "Select Type";
            categoryDropdown.BackgroundColor = theme.primaryPalette.main.id;
            categoryDropdown.UnselectedItemColor = theme.primaryPalette.main.id;
            categoryDropdown.SelectedBackgroundColor = theme.primaryPalette.main.id;
            categoryDropdown.BackgroundColor = theme.primaryPalette.main.id;
            categoryDropdown.CornerRadius = 4;
            categoryDropdown.SelectedTextColor = theme.contrastPalette.main.id;
            categoryDropdown.LayoutHeight = 20;
            categoryDropdown.WidthPolicy = DropdownItemWidthPolicy.MATCH_PARENT;
            categoryDropdown.PrimaryStyle = StyleApplier.primary;
            categoryDropdown.DisableShadows = true;
            categoryDropdown.ShinyItems = true;
            categoryDropdown.parent = this;

            categoryDropdown.onSelectionChanged = (view) =>
            {
                _onEditStarted?.Invoke();

                if (enableLoadGroups)
                {
                    var name = categoryDropdown.selectedItem as string;
                    var model = UIStrings.BEAM_LOAD_COLLECTION[name] ?? _model;

                    _model = _model.castTo(model.GetType());
                    appliedModelType = id;
                    applyModel(_model);
                    _designViewController.scheduleSynchronization();
                }
                else
                {
                    var modelType = loadToStringKeys[categoryDropdown.selectedItem as string].FirstOrDefault();
                    if (modelType != null)
                    {
                        var newType = ReadonlyStruct.Create(modelType, x =>
                        {
                            var t = StringLookups.englishNameToBeamModelType[x];
                            if (x == VocabularyID.BEAM_LOAD_DISTRIBUTED_LOAD) t = typeof(LoadModelEx);

                            return t;
                        });

                        if (_model.GetType() != newType)
                        {
                            var newModel = (IThingOnABeam)Activator.CreateInstance(newType);
                            newModel.position1 = _model.position1;
                            newModel.position2 = _model.position2;

                            _model = newModel;
                            appliedModelType = id;

                            applyModel(_model);

                            _designViewController.scheduleSynchronization();
                        }
                    }
                }
            };

            ellipsisButton = new RoundButtonUIViewEx();
            ellipsisButton.setSize(ResourceConfig.EllipsisIconHitboxSize, ResourceConfig.EllipsisIconHitboxSize);
            ellipsisButton.Background = theme.primaryPalette.main.id;
            ellipsisButton.foreColor = theme.contrastPalette.main;
            ellipsisButton.setImage(SIcon.EllipsisButtonIcon);

            Add(ellipsisButton);

            Add(position1);
            Add(position2);
            Add(magnitude1);
            Add(magnitude2);
            Add(categoryDropdown);

            style();
        }

        public override void wireEvents()
        {
            position1.onValueChanging += onValueChanging;
            position1.onValueChanged += onValueChanged;

            position2.onValueChanging += onValueChanging;
            position2.onValueChanged += onValueChanged;

            magnitude1.onValueChanging += onValueChanging;
            magnitude1.onValueChanged += onValueChanged;

            magnitude2.onValueChanging += onValueChanging;
            magnitude2.onValueChanged += onValueChanged;
        }

        public override void unwireEvents()
        {
            position1.onValueChanging -= onValueChanging;
            position1.onValueChanged -= onValueChanged;

            position2.onValueChanging -= onValueChanging;
            position2.onValueChanged -= onValueChanged;

            magnitude1.onValueChanging -= onValueChanging;
            magnitude1.onValueChanged -= onValueChanged;

            magnitude2.onValueChanging -= onValueChanging;
            magnitude2.onValueChanged -= onValueChanged;
        }

        bool _enableBorderBottom;

        public bool enableBorderBottom {
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                _enableBorderBottom = value;
            }
        }

        public static double rowHeight { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        public bool hasFocus { [MethodImpl (MethodImplOptions.NoInlining)]
            get; }

        public override void LayoutSubviews()
        {
            var x = 10;
            double positionY = 3;
            var width = (Width - textX + x - position1.textX - 10) / 2 + 5;

            var contextIconY = Height / 2 - ellipsisButton.Height / 2;
            var contextIconX = iconLeftMargin - 8;

            ellipsisButton.SetFrame(contextIconX, contextIconY, ellipsisButton.Width, ellipsisButton.Height);

            categoryDropdown.SetFrame(x, positionY, Width - textX - position1.textX - 10, 26);
            positionY += categoryDropdown.Height + 1;

            position1.setParentRelativeFrame(x, positionY, width, 30);
            magnitude1.setParentRelativeFrame(x + width, positionY, width, 30);

            positionY += position1.SizeHeight + 1;

            position2.setParentRelativeFrame(x, positionY, width, 30);
            magnitude2.setParentRelativeFrame(x + width, positionY, width, 30);
        }

        double sliderTop;

        public override void paint(IGraphics g)
        {
            g.bufferBlurBehind(sliderTop, Height - sliderTop);
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        public override void style()
        {
        }

        void applyStyling(IThingOnABeam model)
        {
            switch (id)
            {
                case LoadModel.MOMENT_CLOCKWISE_2_DESIGNATION:
                case LoadModel.MOMENT_COUNTERCLOCKWISE_2_DESIGNATION:
                case LoadModel.FORCE_DOWN_2_DESIGNATION:
                case LoadModel.FORCE_UP_2_DESIGNATION:
                    position1.hide();
                    position2.show();
                    magnitude1.show();
                    magnitude2.hide();

                    break;
                case LoadModel.MOMENT_CLOCKWISE_1_DESIGNATION:
                case LoadModel.MOMENT_COUNTERCLOCKWISE_1_DESIGNATION:
                case LoadModel.FORCE_DOWN_1_DESIGNATION:
                case LoadModel.FORCE_UP_1_DESIGNATION:
                    position1.show();
                    position2.hide();
                    magnitude1.show();
                    magnitude2.hide();

                    break;
                case LoadModelEx.LINEAR_DISTRIBUTED_LOAD_DESIGNATION:
                    position1.show();
                    position2.show();
                    magnitude1.show();
                    magnitude2.show();

                    break;
                case ConstraintModel.STATIC_CONSTRAINT_DESIGNATION:
                    position1.hide();
                    position2.show();
                    magnitude1.hide();
                    magnitude2.hide();

                    magnitude1.backgroundReaction = (model as ConstraintModel).reactionForce();
                    magnitude2.backgroundReaction = (model as ConstraintModel).reactionMoment();

                    break;
            }

            magnitude1.enabled = !(model is ConstraintModel);

            onValueChanged();
            onValueChanging();

            setNeedsLayout();
        }

        void onValueChanged(value_with_units? written) => onValueChanged();

        void onValueChanged()
        {
            if (!enabled) return;
            if (_model == null) return;

            if (_model is LoadModel)
            {
                var model = _model as LoadModel;
                model.position1 = position1.value;
                model.force1 = magnitude1.value;
            }
            else if (_model is LoadModelEx)
            {
                var model = _model as LoadModelEx;
                model.position1 = position1.value;
                model.force1 = magnitude1.value;
                model.position2 = position2.value;
                model.force2 = magnitude2.value;
            }
            else if (_model is ConstraintModel)
            {
                var model = _model as ConstraintModel;
                model.position2 = position2.value;
            }

            _designViewController.scheduleSynchronization();
        }

        void onValueChanging()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void displayEllipsisMenu(INativeView sourceView)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void onHandleContextAction(string commandId)
        {
        }

        /// <summary>The designation of the thing the view edits (its inputs are shown by it).</summary>
        string id => _model?.designation;
    }
}
