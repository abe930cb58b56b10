// Stand-in for Xamarin.Mac (ObjCRuntime): the runtime attributes the project names.
using System;

namespace ObjCRuntime
{
    public class Selector
    {
        public Selector(string name) { Name = name; }
        public string Name { get; }
    }
}
