// Stand-ins for outside plug-ins that print what they would do: SocialConnector (the share
// sheet), EMTransition (a screen transition), the GUIAnimator namespace CollectGUI imports, and
// the Spine runtime types that src/Spine and ISkeletonAnimation name.
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl = null)
	{
		Debug.Log("[Share] " + text.Replace("\n", " ") + " | " + url.Replace("\n", " ") + (textureUrl == null ? "" : " | image " + textureUrl));
	}
}

public class EMTransition : MonoBehaviour
{
	public void Play() { Debug.Log("[EMTransition] play"); }
}

namespace GUIAnimator
{
	class Placeholder { }
}

namespace Spine
{
	public class SkeletonRenderer { }
	public class Skeleton { }
	public class Skin { }
	public class AtlasPage { }
	public class Event { }
	public class ExposedList<T> { }
	public class RegionAttachment { }
	public class MeshAttachment { }
	public class SkinnedMeshAttachment { }
	public class BoundingBoxAttachment { }
}
