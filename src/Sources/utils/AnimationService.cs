/*
 * Keeps one transition controller per animated object and runs its animation on a shared timer.
 * Inside a lock, ensureAnimation copies any controller already held for the object, stores the
 * copy and schedules a timed run whose callbacks take the object's entry out again. The timer must
 * be set through animationTimer before the first call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.numerics;
using jalrofen.system;
using jalrofen.polyfill;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.utils {
    internal class AnimationService : IAnimationService {

        ISubscribableTimer _animationTimer; public ISubscribableTimer animationTimer { [MethodImpl(_mi.NoInlining)] set => _animationTimer = value; }

        private readonly Dictionary<object, ITransitionController> controllers = new Dictionary<object, ITransitionController>();
    	private readonly Lockable dictionaryUpdateLockable = new Lockable();

        [MethodImpl(_mi.NoInlining)]
        public void ensureAnimation(object animatedObject, double time, Action before, Action<ITransitionController> tick, Action after) {
            void scheduleAnimation(){
                // time is divided by 1000 before it reaches the timer, so 250 becomes 0.25. The
                // first and third callbacks both take the object's entry out of controllers.
                _animationTimer.scheduleWaitAsync(time/1000, animatedObject,
				    ()=>controllers.remove(animatedObject),
					(ctrl)=>tick(ctrl),
					(ctrl)=>controllers.remove(animatedObject),
					before, after
			    );
            }

            var newController = new TransitionController(animatedObject);

    	    dictionaryUpdateLockable.withLock(()=>{
                var existingController = controllers.TryGet(animatedObject);
			    if(existingController != null){
			        newController = ((TransitionController)existingController).clone();
			    }
			    
    		    newController.releaseSoon();
			    controllers[animatedObject] = newController;

			    scheduleAnimation();
		    });
        }
        [MethodImpl(_mi.NoInlining)]
        public AnimationService() : base() { }
    }
}
