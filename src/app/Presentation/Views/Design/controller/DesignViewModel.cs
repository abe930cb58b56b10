using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ixsavo.model.design;

namespace ixsavo.view.design.controller {
	/// <summary>
	/// Don't reference this, use DesignViewModelController instead.
	/// If doing any mutation at all, this should happen in one actor (thread), and there shouldn't exist any references to it which aren't mutations within that actor.
	/// </summary>
	class DesignViewModel {
        string collection_ = null;
		BeamAnalysisModel design_;
		PersistedCrossSectionModel maybeCrossSectionModel_;

		public string collection { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.collection_=value;
    }}
		public BeamAnalysisModel design { [MethodImpl(MethodImplOptions.NoInlining)] get => design_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.design_=value;
    }}
		/// <summary>The range and label settings last handed to the right panel (null before the first).</summary>
		public OtherProductPanel propagatedPlantRight;
		public PersistedCrossSectionModel maybeCrossSectionModel { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.maybeCrossSectionModel_=value;
    }}
    }
}
