/*
 * Copies a texture's size and pixels once, then reads single pixels with coordinates clamped to
 * the image edges.
 */
using UnityEngine;


class BitmapData
{
	public int height;
	public int width;
	Color[] pixels;

	public BitmapData(Texture2D texture)
	{
		height = texture.height;
		width = texture.width;
		pixels = texture.GetPixels();
	}

	public Color getPixelColor(int x, int y)
	{
		if (x >= width)
		{
			x = width - 1;
		}
		if (y >= height)
		{
			y = height - 1;
		}
		if (x < 0)
		{
			x = 0;
		}
		if (y < 0)
		{
			y = 0;
		}
		// Row-major lookup: pixel (3,2) in a width-10 image is element 23.
		return pixels[y * width + x];
	}
	
}
