namespace Spine
{
	namespace Unity 
	{
	    /// <summary>
	    /// Handlers receive the animation that raised the event, so one handler can serve several
	    /// skeletons.
	    /// </summary>
	    public delegate void UpdateBonesDelegate(ISkeletonAnimation skeletonRenderer);

		public interface ISkeletonAnimation {
	        #region Bone Callbacks (ISkeletonAnimation)
	        /// <summary>OnUpdateLocal is called before local updates are applied by its Animations.</summary>
	        event UpdateBonesDelegate UpdateLocal;

	        /// <summary>OnUpdateWorld is called after local updates are applied by animations but before world space values are resolved.</summary>
	        event UpdateBonesDelegate UpdateWorld;

	        event UpdateBonesDelegate UpdateComplete;
	        #endregion
			
	        void LateUpdate ();

			Skeleton Skeleton { get; }
		}
	}
}
