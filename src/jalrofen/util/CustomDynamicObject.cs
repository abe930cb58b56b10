/*
 * Stores dynamically assigned members in one dictionary, so `obj.Name = v` and `obj[key] = v`
 * write to the same map. Member access uses the binder's name string as the key, while the indexer
 * accepts any object key.
 */
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace jalrofen.util {
    public class CustomDynamicObject : DynamicObject {
        private readonly Dictionary<object, object> _members = new Dictionary<object, object>();

        /// <summary>
        /// A name that was never set returns false, which makes the C# dynamic binder throw instead
        /// of yielding null.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result) {
            if (_members.ContainsKey(binder.Name)) {
                result = _members[binder.Name];
                return true;
            }
            result = null;
            return false;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value) {
            _members[binder.Name] = value;
            return true;
        }

        public Dictionary<object, object> _values {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _members; }
        }

        /// <summary>
        /// Copies the values into a new array in dictionary enumeration order and drops the keys.
        /// </summary>
        public object[] asArray {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _values.Values.ToArray<object>(); }
        }

        public object this[object key] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _members[key] = value; }
        }
    }
}
