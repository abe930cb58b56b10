/*
 * Builds portable views and controllers and connects them to their native counterparts. Both
 * wireUpInitializeAndCreate overloads assign the factory arguments, run initialize then create,
 * and queue the native attach on the user context. The remaining helpers walk a view's parent
 * chain or add and remove the view's event handler on each native view.
 */
using System;
using jalrofen.app;
using jalrofen.core.config;

namespace jalrofen.view
{
	class PortableViewHelper
	{
		public static void wireUpInitializeAndCreate(in IPortableView pview, in INativeViewFactoryArguments viewFactoryArgs, in INativeView reusableView = null)
		{
			// The arguments must be assigned before initialize and create, which run on this view.
			pview.auguments = viewFactoryArgs;
			pview.initialize();
			pview.create();
			if(reusableView != null)
			{
				// These are copied into locals because C# lambdas cannot capture in parameters.
				var view = pview;
				var args = viewFactoryArgs;
				var reusable = reusableView;
				viewFactoryArgs.userContext.uiraiseInvoke (()=>{
					reusable.view.addSubview(view.nativeView);
					view.parentController = args.parentController;
					view.invalidate();
				});
			}
			
		}
	
		public static void wireUpInitializeAndCreate(user_context userContext, string contextData, IPortableController pcontroller, INativeViewFactoryArguments viewFactoryArgs, INativeController nativeController, activity_props props)
		{
			pcontroller.auguments = viewFactoryArgs;
			
			pcontroller.initialize(contextData);
			pcontroller.create();
			
			// Controllers whose activity props do not allow showing at init are created but not
			// attached here.
			if(props.mayShowAtActivityInit){
				userContext.uiraiseInvoke(()=>{
					nativeController.addSubController (pcontroller.nativeController);
				});
			}
			
			
		}

		public static void runRecursively (IPortableView pview, Action<IPortableView> a)
		{
			var n = pview as IPortableView;
			// The action runs on pview first, then on each parentController in turn, stopping when
			// one is null.
			while(n != null)
			{
				a(n);
				n = n.parentController;
			}
		}
		public static void wireEvents (IPortableView pview){
			pview.foreachNativeView(pview.auguments, (_, vargs) => 
			{
				var nativeView = vargs._nativeView;
				nativeView.ViewEvents += pview.viewEvents;
			});
			
		}
		public static void unwireEvents (IPortableView pview){
			pview.foreachNativeView(pview.auguments, (_, vargs) => 
			{
				var nativeView = vargs._nativeView;
		
				nativeView.ViewEvents -= pview.viewEvents;
			});
			
		}
	}
}
