using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.design.editor
{
    // The beam panel's viewer (the direction the beam is seen from, its zoom) and the view it shows over the beam as a modal.
    partial class DesignBeamView
    {
        /// <summary>The ways the viewer turns the beam (tilted and panned horizontally: seen side on).</summary>
        enum pan_direction { tilt_horizontal__pan_horizontal }

        sealed class viewer_transform
        {
            public pan_direction direction;
            public double scale = 1;

            public void zoom(double factor) => scale *= factor;
        }

        readonly viewer_transform viewerTransform = new viewer_transform();

        void receivePan(pan_direction direction, double zoom)
        {
            viewerTransform.direction = direction;
            viewerTransform.scale = zoom;
            invalidate();
        }

        /// <summary>A view shown over the beam on a frame; null while none is.</summary>
        sealed class hosted_view
        {
            public DesignBeamView host;
            public APortableView view;

            public void openAsModalOnFrame(rectangle frame)
            {
                view.frame = frame;
                host.addSubviews(view);
            }

            public void close() => host.removeSubview(view);

            public void on_dismiss() => close();
        }

        hosted_view hostedViewController, modalViewController;
    }
}
