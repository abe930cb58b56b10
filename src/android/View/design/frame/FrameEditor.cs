/*
 * Draws a frame as nodes joined by connections, taking its model from the assigned
 * FrameDesignViewController and its colours from a fixed dark theme. Painting first indexes the
 * nodes by id, then draws each connection as a line between its two end nodes mapped through
 * worldToScreenMatrix, styled by whether it is hovered, selected or neither, and finally draws
 * every node as a circle. Two round buttons switch between drawing and selection mode, each
 * calling style and marking layout and paint dirty. Every painted point goes through
 * worldToScreenMatrix, which starts null.
 */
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
    /// <summary>
    /// Must be assigned before paint runs, since the model property dereferences it directly.
    /// </summary>
    public FrameDesignViewController frameDesignViewController;

    private FrameDesignFile model {
      get => frameDesignViewController.model;
    }

    /// <summary>
    /// A connection counts as hovered only when its (a, b) equals (hoverA, hoverB) in that order,
    /// so the reversed pair does not match.
    /// </summary>
    private string hoverA = null, hoverB = null;
    private string tappedNode = null;
    /// <summary>
    /// Compared with a connection's id, not with its end nodes.
    /// </summary>
    private string selectedConnection = null;

    /// <summary>
    /// Every read returns the same dark-theme instance, so all pens and strokes come from it.
    /// </summary>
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

    public override void create() {
    }

    public override void style() {
    }

    public override void wireEvents() {
      // Sets the mode first, then restyles and marks layout and paint dirty so the change shows at
      // the next pass.
      drawButton.tap += e => {
        currentMode = mode.drawing;
        style();
        __setNeedsLayoutDirty();
        __setNeedsRepaint();
      };

      moveButton.tap += e => {
        currentMode = mode.selection;
        style();
        __setNeedsLayoutDirty();
        __setNeedsRepaint();
      };
    }

    public override void unwireEvents() {
    }

    public override void LayoutSubviews() {
    }

    public override void paint(jalrofen.drawing.IGraphics g) {
      // A repeated node id overwrites the earlier node; a connection naming an id with no node
      // makes the dictionary indexer throw KeyNotFoundException.
      var nodesLookup = new Dictionary<string, frame_node>();
      foreach (var n in model.nodes) {
        nodesLookup[n.id] = n;
      }

      {
        Array.ForEach(model.connections, c => {
          // Hover wins over selection: a connection that is both hovered and selected is drawn
          // with the hover style only.
          if ((c.a, c.b) == (hoverA, hoverB)) {
            //hover pen
            if (c.sA) {
              // The theme pen is cloned so widening it to the focused stroke width leaves the
              // theme's pen untouched; the clone is recycled right after the draw.
              var pen = theme.bright.pen().clone();
              pen.lineWidth = (float) theme.focusedStrokeWidth;
              g.drawLine(
                nodesLookup[c.b].worldPos.transformUsing(worldToScreenMatrix),
                nodesLookup[c.a].worldPos.transformUsing(worldToScreenMatrix),
                pen);
              pen.recycle();
            }
            else {
              var pen = theme.unfocused.pen().clone();
              pen.lineWidth = (float) theme.focusedStrokeWidth;
              g.drawLine(
                nodesLookup[c.b].worldPos.transformUsing(worldToScreenMatrix),
                nodesLookup[c.a].worldPos.transformUsing(worldToScreenMatrix),
                pen);
              pen.recycle();
            }
          }
          else if (c.id == selectedConnection) {
            // The selected connection is drawn twice over the same segment, first with the
            // nudgable pen and then with the focused pen at the same width, so the second line
            // lies on top.
            var selectedPen = theme.nudgable.pen().clone();
            selectedPen.lineWidth = (float) theme.focusedStrokeWidth;
            var pen = theme.focused.pen().clone();
            pen.lineWidth = (float) theme.focusedStrokeWidth;
            g.drawLine(
              nodesLookup[c.b].worldPos.transformUsing(worldToScreenMatrix),
              nodesLookup[c.a].worldPos.transformUsing(worldToScreenMatrix),
              selectedPen);
            g.drawLine(
              nodesLookup[c.b].worldPos.transformUsing(worldToScreenMatrix),
              nodesLookup[c.a].worldPos.transformUsing(worldToScreenMatrix),
              pen);
            selectedPen.recycle();
            pen.recycle();

            // sA circles the end at node b and sB the end at node a, each with a radius of half
            // the threshold distance in screen pixels.
            c.sA.ifTrue(() => {
              g.draw(
                ctx => {
                  ctx.strokeStyle = theme.nudgable.stroke;
                  ctx.fillStyle = theme.nudgable.fill;
                  ctx.arc(
                    nodesLookup[c.b].worldPos.transformUsing(worldToScreenMatrix),
                    (float) (RenderConstants.thresholdDistance.toMobileScreenPixels * 0.5f),
                    0,
                    (float) (Math.PI * 2),
                    false
                  );
                },
                IGraphics.drawStyle.stroke);
            });
            c.sB.ifTrue(() => {
              g.draw(
                ctx => {
                  ctx.strokeStyle = theme.nudgable.stroke;
                  ctx.fillStyle = theme.nudgable.fill;
                  ctx.arc(
                    nodesLookup[c.a].worldPos.transformUsing(worldToScreenMatrix),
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
            // The plain case uses the theme's pen uncloned at its own width and recycles it in
            // finally, so it is returned even if drawLine throws.
            var pen = theme.nudgable.pen();
            try {
              g.drawLine(
                nodesLookup[c.b].worldPos.transformUsing(worldToScreenMatrix),
                nodesLookup[c.a].worldPos.transformUsing(worldToScreenMatrix),
                pen);
            }
            finally {
              pen.recycle();
            }
          }

        });

        // Nodes are painted after all connections, so they sit over the line ends; each circle's
        // radius is half the circle button size, making its diameter one button size.
        foreach (var n in model.nodes) {
          var pen1 = theme.nudgable.pen();
          try {
            g.draw(
              ctx => {
                ctx.strokeStyle = theme.bright.stroke;
                ctx.fillStyle = theme.bright.fill;
                ctx.arc(
                  n.worldPos.transformUsing(worldToScreenMatrix),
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
        }
      }
    }

    protected override void touchesBegan(touch_args args) {
    }

    protected override void touchesMoved(touch_args args) {
    }

    protected override void touchesEnded(touch_args args) {
    }

    protected override void touchesCancelled(touch_args args) {
    }

    private void setSelectedConnection(string id) {
    }

    private void clearHoverVars() {
    }

    /// <summary>
    /// none is the starting mode; the two buttons only ever set drawing or selection.
    /// </summary>
    enum mode {
      none,
      drawing,
      selection
    }

    mode currentMode = mode.none;
  }
}
