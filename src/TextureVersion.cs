public enum TextureVersion
{
	TEX_FULL,
	TEX_HALF,
}
