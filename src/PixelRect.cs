/*
 * Integer pixel rectangle used to read and write a region of a texture. It is built from a
 * sprite's uv Vector4 of x, y, width and height.
 */
using UnityEngine;

public class PixelRect 
{
	public int x;
	public int y;
	public int width;
	public int height;

	public PixelRect(int x, int y, int width, int height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	/// <summary>
	/// Casts to int, truncating toward zero.
	/// </summary>
	public PixelRect(float x, float y, float width, float height)
	{
		this.x = (int)x;
		this.y = (int)y;
		this.width = (int)width;
		this.height = (int)height;
	}

	/// <summary>
	/// Flips y to the texture's bottom-left origin and halves everything for half-size textures.
	/// For example, y = 100 and w = 50 give (TextureSize_FULL - 150) * scale.
	/// </summary>
	static public PixelRect Vector4ToPicRect(Vector4 uvInfo)
	{
		float scale = 1f;
		if(Common.GetTexVersion() == TextureVersion.TEX_HALF)
		{
			scale = 0.5f;
		}


		float flippedY = (Common.TextureSize_FULL - uvInfo.y - uvInfo.w) * scale;
		return new PixelRect(uvInfo.x * scale,flippedY, uvInfo.z * scale, uvInfo.w * scale);
	}
}
