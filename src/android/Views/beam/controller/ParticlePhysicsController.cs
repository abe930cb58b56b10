/*
 * A point particle with position, velocity, acceleration, elapsed time and time step; subclasses
 * override step to advance it.
 */
using jalrofen.vectors;
using System;

namespace ixsavo.view.beam.controller {
  internal class ParticlePhysicsController {
    public Vector Position;
    public Vector Velocity;
    public Vector Acceleration;

    public double dT;
    public double T;
    protected Action<ParticlePhysicsController> callback;

    public virtual void step(double dT) {
    }
  }
}
