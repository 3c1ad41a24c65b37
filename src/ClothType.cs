/// <summary>
/// Figure part kinds. ClothStaticData keeps UV tables for eight of them.
/// </summary>
public enum ClothType
{
	Cloth_Face_Big,
	Cloth_Hair_Big,
	Cloth_Hair_Ori,
	Cloth_Mask_Big,
	Cloth_Mask_NEW,
	Cloth_Mask_NONE,
	Cloth_Neck_Big,
	Cloth_Body_Big,
	Hair_Small_Ori,
	Hair_Small_New,
	Body_Small_Ori,
	Body_Small_New,
}
