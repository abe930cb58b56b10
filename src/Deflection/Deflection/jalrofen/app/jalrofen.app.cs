/*
 * Declares the contracts the portable app layer calls into and enums describing the running
 * device. IUIFramework groups native view and alert creation, main-thread dispatch, animation,
 * activity pushes, links, sharing, focus and file saving; IDevice exposes screen metrics,
 * platform, device type and appearance as getters. PersistenceService stores, loads, lists and
 * deletes persisted models by user context and collection, and carries a settings hook with a body
 * of its own. The only state here is PersistenceService.Default, a static slot the whole program
 * shares.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace jalrofen.app
{
	enum DeviceType
	{
		/// <summary>
		/// unknown is 0, so an unset DeviceType field reads as unknown.
		/// </summary>
		unknown,
		phone,
		tablet,
		desktop,
	}

	enum DevicePlatform
	{
		unknown,
		i,
		d,
		o,
		u,
		w,
		/// <summary>
		/// An alias with the same value as o: unknown is 0, i 1, d 2, o 3, so MacOS is 3 and the
		/// two compare equal and cannot be told apart at run time; which of the two names ToString
		/// returns for 3 is not fixed.
		/// </summary>
		MacOS = o,
	}

	enum DevelopmentStage
	{
		/// <summary>
		/// Release is 0, so default(DevelopmentStage) and any unset field read as Release, not
		/// Debug.
		/// </summary>
		Release,
		Debug,
	}

	interface IUIFramework
	{
		/// <summary>
		/// Both callbacks are set-only: an implementation receives them, but callers cannot read
		/// them back, and += does not compile on a property without a getter.
		/// </summary>
		System.Action appWillTerminate { [MethodImpl(MethodImplOptions.NoInlining)] set; }
		System.Action<jalrofen.view.FocusableView> onClearPortableFocus { [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		void init();

		[MethodImpl(MethodImplOptions.NoInlining)]
		T createNativeView<T>(
			jalrofen.view.INativeViewFactoryArguments viewFactoryArgs)
			where T : jalrofen.view.INativeView;

		[MethodImpl(MethodImplOptions.NoInlining)]
		jalrofen.view.INativeAlert createAlert();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void runOnMainThread(System.Action a);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void runOnMainThreadAsync(System.Action a);
		
		/// <summary>
		/// Given an async lambda with no return value, C# overload resolution picks this
		/// Func&lt;Task&gt; overload over the Action one, so the returned task is handed over
		/// instead of becoming async void.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void runOnMainThreadAsync(System.Func<Task> a);

		/// <summary>
		/// then and mainAnimationView are optional and arrive as null when a caller leaves them
		/// out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void animation(System.Action to, double duration, System.Action then = null,
			jalrofen.view.IPortableView mainAnimationView = null);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void pushActivity<T>(user_context userContext, object context,
			jalrofen.core.config.activity_props props, System.Action onPop = null)
			where T : jalrofen.view.IPortableController;

		jalrofen.view.Padding screenSafeAreaInsets { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		void openAppInStore(jalrofen.view.AppToAppLink link);

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool tryOpenApp(jalrofen.view.AppToAppLink link);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void openUrl(string url);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void requestReview();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void shareAction(string title, string subtitle, string url,
			jalrofen.view.INativeView sourceView);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void clearNativeFocus();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void clearPortableFocus(jalrofen.view.FocusableView sender);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Threading.Tasks.Task<bool> saveFileDialog(string title, string subtitle,
			byte[] data, string fileName, string fileType, string mimeType,
			jalrofen.view.INativeView view);
	}

	interface IDevice
	{
		/// <summary>
		/// Every member is a getter only, so consumers read device facts but cannot set them
		/// through this interface.
		/// </summary>
		float MainScreenWidth { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		float MainScreenHeight { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		bool IsTablet { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		bool IsPhone { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		string[] SystemPreferredLanguages { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		float DeviceScreenScale { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		bool isInterfaceHorizontal { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		DevicePlatform platform { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		DeviceType type { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		bool hasKeyboard { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		jalrofen.adto.hardware_analytics_attributes analyticsAttributes { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		bool isDarkMode { [MethodImpl(MethodImplOptions.NoInlining)] get; }

	}

	interface PersistenceService
	{
		/// <summary>
		/// A static member of an interface belongs to the interface itself, so every caller shares
		/// this one slot; it reads null until some code assigns it.
		/// </summary>
		static PersistenceService Default { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		void configure(in string endpoint, in string bucket);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void storeObject(user_context context, string collection,
			global::ixsavo.model.PersistedModel obj,
			bool storeRemotely, bool writeRevision);

		[MethodImpl(MethodImplOptions.NoInlining)]
		T loadObject<T>(user_context context, string collection, string id,
			string maybeRevision) where T : class, global::ixsavo.model.PersistedModel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		T[] loadAllObjects<T>(user_context context, string collection)
			where T : class, global::ixsavo.model.PersistedModel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		string[] listAllKeysSortedByTime(user_context context, string collection);

		[MethodImpl(MethodImplOptions.NoInlining)]
		T setHead<T>(user_context context, string collection, string id, string revision, bool storeRemotely)
			where T : class, global::ixsavo.model.PersistedModel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		void deleteObject(user_context context, string collection, string id);

		[MethodImpl(MethodImplOptions.NoInlining)]
		global::ixsavo.model.design.BeamAnalysisModel getModelWithIdAndRevision(string id, int revision, user_context context);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void begin_transaction();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void end_transaction();

		[MethodImpl(MethodImplOptions.NoInlining)]
		void saveModel(global::ixsavo.model.design.BeamAnalysisModel design, string transactionId);

		global::ixsavo.persistence.PersistedFileIO<global::ixsavo.model.design.BeamAnalysisModel> ModelFileIO { get; }

		global::ixsavo.persistence.PersistedFileIO<global::ixsavo.model.design.PersistedCrossSectionModel> SectionFileIO { get; }

		global::ixsavo.persistence.PersistedFileIO<global::ixsavo.model.design.PersistedUserUnitsModel> UserUnitsFileIO { get; }

		/// <summary>The user's settings changed: they are written to the system store, where the next start reads them.</summary>
		void markSettingsDirty() => App.Current?.mobileApp?.storeSettings();
	}

	/// <summary>
	/// The text of these two constants matches the NLAppSettings member names engineering and
	/// scientific.
	/// </summary>
	static class NotationTypes
	{
		public const string scientific = "scientific";
		public const string engineering = "engineering";
	}

}
