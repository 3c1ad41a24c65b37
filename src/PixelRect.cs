using UnityEngine;

public class PixelRect 
{
	public int x;
	public int y;
	public int width;
	public int height;

	public PixelRect(int i1, int i2, int i3, int i4)
	{
		x = i1;
		y = i2;
		width = i3;
		height = i4;
	}

	/// <summary>
	/// Casting truncates toward zero, so 12.9 becomes 12.
	/// </summary>
	public PixelRect(float i1, float i2, float i3, float i4)
	{
		x = (int)i1;
		y = (int)i2;
		width = (int)i3;
		height = (int)i4;
	}

	static public PixelRect Vector4ToPicRect(Vector4 uvInfo)
	{
		float scale = 1f;
		if(Common.GetTexVersion() == TextureVersion.TEX_HALF)
		{
			scale = 0.5f;
		}


		// Flips y to rows counted from the bottom, scaled for half-size textures. Example: size
		// 1024, y 100, h 50 at full size gives 874.
		float tmpY = (Common.TextureSize_FULL - uvInfo.y - uvInfo.w) * scale;
		return new PixelRect(uvInfo.x * scale,tmpY, uvInfo.z * scale, uvInfo.w * scale);
	}
}
