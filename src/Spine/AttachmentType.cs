/*
 * Names the four attachment kinds, one per AttachmentLoader factory method.
 */
namespace Spine
{
    public enum AttachmentType
    {
        region,
        boundingbox,
        mesh,
        skinnedmesh
    }
}
