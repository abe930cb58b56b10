namespace ixsavo.view.beam.controller {
  // What a load or support bears after a calculation: its force (a reaction for a support) and its torque.
  internal class PhysicsSnapshot {
    public double loadBearing;
    public double torque;
  }
}
