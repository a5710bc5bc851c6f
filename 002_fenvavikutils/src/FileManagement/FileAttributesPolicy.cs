/*
 * Attribute policy options; CopyFromOriginal is value 0 and so the default.
 */
namespace fenvavik.utils.FileManagement
{
	public enum FileAttributesPolicy
	{
		CopyFromOriginal,
		ForceNormal,
		ForceHidden,
		ForceTemporary
	}
}
