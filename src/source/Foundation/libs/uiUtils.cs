using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using jalrofen.ui;
using jalrofen.view;
using jalrofen.app;
namespace jalrofen.utils
{
	/*
	* This class serves as a bank of static utility methods that run various UI code for objects like
	* Field and Frame. It's designed this way to facilitate a variety of things.
	* 
	* 1. Uniform call to action when performing various tasks on a UI control, without having to instantiate
	* these controls.
	* 
	* 2. With a bit of work and keeping the abstractions carefully managed with protected members, UIControls like
	* Greeting and Title could be pure-imagineering user experiences with no data storage baked in.
	*/
	internal static class UIFrameworkUtils
	{
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public static void leaveToController<T>(object context, FocusContext focusContext, Action afterPop = null, user_context? userContext=null) where T:IPortableController
		{
			if (userContext!=null)
			{
				focusController(userContext??user_context.current, context, focusContext, afterPop, ()=>viewController(userContext??user_context.current).pushSizedWindow(Activator.CreateInstance<T>(), configuration.default_width, configuration.default_height));
			}
			else
			{
				focusController(context, focusContext, afterPop, ()=>viewController().pushSizedWindow(Activator.CreateInstance<T>(), configuration.default_width, configuration.default_height));
			}
		}
	}
}
