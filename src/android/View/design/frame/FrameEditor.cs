using jalrofen.adts;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using muon;
using ixsavo.model.design;
using ixsavo.model.frame;
using ixsavo.utils.math;
using ixsavo.view.styles;
using ixsavo.view.styles.themes;
using System;
using System.Collections.Generic;

namespace ixsavo.view.design.frame {
  /**
   * An editor for composing IxsavoBeam items into a larger structure.
   */
  internal class FrameEditor : jalrofen.view.APortableView {
    public FrameDesignViewController frameDesignViewController;

    private FrameDesignFile model {
      get => frameDesignViewController.model;
    }

    private string hoverA = null, hoverB = null;
    private string tappedNode = null;
    private string selectedConnection = null;

    private jalrofen.core.config.theme theme {
      get => AppStyles_Project08_Dark.instance;
    }

    private jalrofen.view.RoundButtonUIViewEx drawButton;
    private jalrofen.view.RoundButtonUIViewEx moveButton;

    private static double thresholdDistance = 20;

    private Matrix worldToScreen {
      set => worldToScreenMatrix = value;
    }

    private Matrix screenToWorld {
      set => screenToWorldMatrix = value;
    }

    private Matrix worldToScreenMatrix = null;
    private Matrix screenToWorldMatrix = null;

    private Vector touchStart = null;

    public override void create() {
      drawButton = new jalrofen.view.RoundButtonUIViewEx();
      drawButton.Text = "Draw";
      moveButton = new jalrofen.view.RoundButtonUIViewEx();
      moveButton.Text = "Select";
      base.create();
      addSubviews(drawButton, moveButton);
    }

    public override void style() {
      drawButton.TextColor = currentMode == mode.drawing ? theme.focused.stroke : theme.nudgable.stroke;
      moveButton.TextColor = currentMode == mode.selection ? theme.focused.stroke : theme.nudgable.stroke;
    }

    public override void wireEvents() {
      drawButton.onClick += e => {
        currentMode = mode.drawing;
        style();
        relayout();
        invalidate();
      };

      moveButton.onClick += e => {
        currentMode = mode.selection;
        style();
        relayout();
        invalidate();
      };
    }

    public override void unwireEvents() {
    }

    public override void LayoutSubviews() {
      // world (m, y up) to screen: 50 points a metre from a 40 point margin at the bottom left
      double s = 50, m = 40, h = frame.height;
      worldToScreen = new Matrix(new double[,] { { s, 0, m }, { 0, -s, h - m }, { 0, 0, 1 } });
      screenToWorld = new Matrix(new double[,] { { 1 / s, 0, -m / s }, { 0, -1 / s, (h - m) / s }, { 0, 0, 1 } });
      drawButton.frame = new rectangle(m, 8, 64, 32);
      moveButton.frame = new rectangle(m + 72, 8, 64, 32);
    }

    public override void paint(jalrofen.drawing.IGraphics g) {
      var nodesLookup = new Dictionary<string, frame_node>();
      foreach (var n in model.nodes) {
        nodesLookup[n.id] = n;
      }

      {
        Array.ForEach(model.connections, c => {
          if ((c.nodeA, c.nodeB) == (hoverA, hoverB)) {
            //hover pen
            if (c.hingeA) {
              var pen = theme.bright.pen().Clone();
              pen.strokeWidth = (float) theme.focusedStrokeWidth;
              g.drawLine(
                nodesLookup[c.nodeB].location.transformUsing(worldToScreenMatrix),
                nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
                pen);
              pen.recycle();
            }
            else {
              var pen = theme.unfocused.pen().Clone();
              pen.strokeWidth = (float) theme.focusedStrokeWidth;
              g.drawLine(
                nodesLookup[c.nodeB].location.transformUsing(worldToScreenMatrix),
                nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
                pen);
              pen.recycle();
            }
          }
          else if (c.id == selectedConnection) {
            var selectedPen = theme.nudgable.pen().Clone();
            selectedPen.strokeWidth = (float) theme.focusedStrokeWidth;
            var pen = theme.focused.pen().Clone();
            pen.strokeWidth = (float) theme.focusedStrokeWidth;
            g.drawLine(
              nodesLookup[c.nodeB].location.transformUsing(worldToScreenMatrix),
              nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
              selectedPen);
            g.drawLine(
              nodesLookup[c.nodeB].location.transformUsing(worldToScreenMatrix),
              nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
              pen);
            selectedPen.recycle();
            pen.recycle();

            c.hingeA.ifTrue(() => {
              g.draw(
                ctx => {
                  ctx.strokeStyle = theme.nudgable.stroke;
                  ctx.fillStyle = theme.nudgable.fill;
                  ctx.arc(
                    nodesLookup[c.nodeB].location.transformUsing(worldToScreenMatrix),
                    (float) (RenderConstants.thresholdDistance.toMobileScreenPixels * 0.5f),
                    0,
                    (float) (Math.PI * 2),
                    false
                  );
                },
                IGraphics.drawStyle.stroke);
            });
            c.hingeB.ifTrue(() => {
              g.draw(
                ctx => {
                  ctx.strokeStyle = theme.nudgable.stroke;
                  ctx.fillStyle = theme.nudgable.fill;
                  ctx.arc(
                    nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
                    (float) (RenderConstants.thresholdDistance.toMobileScreenPixels * 0.5f),
                    0,
                    (float) (Math.PI * 2),
                    false
                  );
                },
                IGraphics.drawStyle.stroke);
            });
          }
          else {
            var pen = theme.nudgable.pen();
            try {
              g.drawLine(
                nodesLookup[c.nodeB].location.transformUsing(worldToScreenMatrix),
                nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
                pen);
            }
            finally {
              pen.recycle();
            }
          }

          var pen1 = theme.nudgable.pen();
          try {
            g.draw(
              ctx => {
                ctx.strokeStyle = theme.bright.stroke;
                ctx.fillStyle = theme.bright.fill;
                ctx.arc(
                  nodesLookup[c.nodeA].location.transformUsing(worldToScreenMatrix),
                  (float) (RenderConstants.circleButtonSize.toMobileScreenPixels * 0.5f),
                  0,
                  (float) (Math.PI * 2),
                  false
                );
              },
              IGraphics.drawStyle.primary);
          }
          finally {
            pen1.recycle();
          }
        });
      }
    }

    /// <summary>The node within reach of the screen point, if any.</summary>
    private string nodeNear(Vector p) {
      foreach (var n in model.nodes)
        if ((n.location.transformUsing(worldToScreenMatrix) - p).Magnitude <= thresholdDistance) return n.id;
      return null;
    }

    protected override void touchesBegan(touch_args args) {
      touchStart = args.location;
      tappedNode = nodeNear(args.location);
      hoverA = tappedNode;
    }

    protected override void touchesMoved(touch_args args) {
      hoverB = nodeNear(args.location);
      invalidate();
    }

    protected override void touchesEnded(touch_args args) {
      if (currentMode == mode.drawing && touchStart != null && (args.location - touchStart).Magnitude > thresholdDistance) {
        frameDesignViewController.addConnection((tappedNode, touchStart.transformUsing(screenToWorldMatrix)), (nodeNear(args.location), args.location.transformUsing(screenToWorldMatrix)));
      }
      else if (currentMode == mode.selection) {
        string nearest = null;
        foreach (var c in model.connections) {
          Vector a = null, b = null;
          foreach (var n in model.nodes) {
            if (n.id == c.nodeA) a = n.location.transformUsing(worldToScreenMatrix);
            if (n.id == c.nodeB) b = n.location.transformUsing(worldToScreenMatrix);
          }
          var ab = b - a;
          var t = Math.Max(0, Math.Min(1, ((args.location.x - a.x) * ab.x + (args.location.y - a.y) * ab.y) / Math.Max(1e-9, ab.x * ab.x + ab.y * ab.y)));
          if ((a + ab * t - args.location).Magnitude <= thresholdDistance) nearest = c.id;
        }
        setSelectedConnection(nearest);
      }
      clearHoverVars();
      invalidate();
    }

    protected override void touchesCancelled(touch_args args) {
      clearHoverVars();
      invalidate();
    }

    private void setSelectedConnection(string id) {
      selectedConnection = id;
      frameDesignViewController.selectConnection(id);
    }

    private void clearHoverVars() {
      hoverA = hoverB = tappedNode = null;
      touchStart = null;
    }

    enum mode {
      none,
      drawing,
      selection
    }

    mode currentMode = mode.none;
  }
}
