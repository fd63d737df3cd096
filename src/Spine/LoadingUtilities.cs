/*
 * AttachmentLoader creates each attachment kind from a skin, name and path, bounding boxes taking
 * no path; TextureLoader loads textures for atlas pages and unloads them.
 */
namespace Spine {

	public interface AttachmentLoader {
        RegionAttachment NewRegionAttachment(Skin skin, string name, string path);
        MeshAttachment NewMeshAttachment(Skin skin, string name, string path);
        SkinnedMeshAttachment NewSkinnedMeshAttachment(Skin skin, string name, string path);
        BoundingBoxAttachment NewBoundingBoxAttachment(Skin skin, string name);
	}

	public interface TextureLoader {
		void Load(AtlasPage page, string path);
		void Unload(object texture);
	}
}
