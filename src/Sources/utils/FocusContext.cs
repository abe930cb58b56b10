/*
 * Guards a single in-focus flag with a named lock, so that actions run only while focus is held.
 * enter and exit set and clear the flag. within runs an action if the context is in focus, and
 * leaving runs it and then gives focus up; each does this while holding the lock.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.system;
using _mi = System.Runtime.CompilerServices.MethodImplOptions;

namespace jalrofen.utils {

    internal class FocusContext {

        private bool inFocus;

        private readonly Lockable lockable;

        [MethodImpl(_mi.NoInlining)]
        public FocusContext(string nickname) {
            lockable = new Lockable($"focusContext {nickname}");
        }

        [MethodImpl(_mi.NoInlining)]
        public void enter() {
            lockable.withLock(()=>{
                inFocus = true;
            });
        }

        [MethodImpl(_mi.NoInlining)]
        public void exit() {
            lockable.withLock(()=>{
                inFocus = false;
            });
        }

        [MethodImpl(_mi.NoInlining)]
        public void ReleaseFocus() => exit();

        [MethodImpl(_mi.NoInlining)]
        public void leaving(Action actionIfInFocus) {
            // The action runs before exit, so it still sees the context as in focus. When out of
            // focus, nothing runs and the flag stays false.
            lockable.withLock(()=>{
                if(inFocus){
                    actionIfInFocus();
                    exit();
                }
            });
        }

        [MethodImpl(_mi.NoInlining)]
        public void within(Action actionIfInFocus) {
            lockable.withLock(()=>{
                if(inFocus){
                    actionIfInFocus();
                }
            });
        }
    }
}
