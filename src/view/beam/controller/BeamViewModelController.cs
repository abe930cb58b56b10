using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.loads.support;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam.controller
{
    class BeamViewModelController
    {
        BeamView beamView;
        public BeamView view { get => this.beamView; set => this.beamView = value; }

        public void removeLoadFromView(AbstractLoadOrSupportInteractionController loadController)
        {
            this.view.loadViewList.RemoveAll(view => view.controller == loadController);
            this.view.Selection = null;
            this.view.triggerHapticResponse();
        }

        public void constructViewFromModel(IBeamSetupModel model)
        {
            this.view.constructViewFromModel(model);
        }

        public void addLoadToViewAndModel(IBeamSetupModel model, AbstractLoadOrSupportInteractionController l)
        {
            var backLayerInvalidator = this.view.controller.invalidateBackLayer;
            this.view.controller.invalidateBackLayer = null;
            var frontLayerInvalidator = this.view.controller.invalidateFrontLayer;
            this.view.controller.invalidateFrontLayer = null;

            switch (l.loadView.controller.Model.constraint.model_name_02)
            {
                case LoadModelNames.SPRING_SUPPORT:
                    model.spring_supports.Add(l.loadView.controller.Model.constraint as SpringSupport);
                    break;
                case LoadModelNames.GERBER:
                    model.gerber_supports.Add(l.loadView.controller.Model.constraint as GerberSupport);
                    break;
                case LoadModelNames.FIXED:
                    break;
                case LoadModelNames.HINGE:
                    break;
                case LoadModelNames.SIMPLE:
                default:
                    model.loads.Add(l.loadView.controller.Model.constraint as SimpleLoad);
                    break;
            }
            this.view.controller.invalidateFrontLayer = frontLayerInvalidator;
            this.view.controller.invalidateBackLayer = backLayerInvalidator;
        }
    }
}
