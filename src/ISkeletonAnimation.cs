/*
 * Lets code drive a skeleton's LateUpdate and subscribe to its three bone-update phases.
 */
using Spine;

public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);

public interface ISkeletonAnimation {
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;

	void LateUpdate ();
	Skeleton Skeleton { get; }
}
