/*
 * Pixel helpers for baking part textures into an atlas. ScaledCopyPixels resizes a texture's
 * pixels with bilinear weights, CopyFrom writes a block of pixels into a texture at an offset, and
 * Fill sets every top-mip pixel to one colour. CopyFrom and Fill upload the result with Apply,
 * rebuilding mips when the texture has more than one.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace Logic.Component
{
    public  class  PartBakeAtalsUtil
    {
        /// <summary>
        /// Returns null for a zero or negative size, and the unscaled pixels when the size already
        /// matches.
        /// </summary>
        static public Color[] ScaledCopyPixels(Texture2D tex, int width, int height)
        {
            if (width <= 0 || height <= 0)
                return null;

            if (width == tex.width && height == tex.height)
                return tex.GetPixels();

            Color[] pixels = ScaledPixels(tex.GetPixels(), tex.width, tex.height, width, height);
            return pixels;
        }

        static Color[] ScaledPixels(Color[] originalPixels, int oldWidth, int oldHeight, int width, int height)
        {
            if (!(width > 0 && height > 0) || width == oldWidth && height == oldHeight)
                return originalPixels;

            // Each target pixel maps back to source coordinates. For example, going from 2 to 4
            // wide gives a ratio of 2, so curX 1 maps to oldX 0.5 and blends source columns 0 and
            // 1 at half weight each.
            float widthRatio = (float)width / oldWidth;
            float heightRatio = (float)height / oldHeight;

            Color[] tPix = new Color[width * height];

            for (int curY = 0; curY < height; curY++)
            {
                float oldY = curY / heightRatio;
                int yFloor = Mathf.FloorToInt(oldY);
                int yCeil = Mathf.CeilToInt(oldY);

                for (int curX = 0; curX < width; curX++)
                {
                    float oldX = curX / widthRatio;
                    int xFloor = Mathf.FloorToInt(oldX);
                    int xCeil = Mathf.CeilToInt(oldX);

                    //4 samples
                    Color sample = originalPixels[yFloor * oldWidth + xFloor] * (1f - (oldY - yFloor)) * (1f - (oldX - xFloor));

                    // The second column is added only between two source columns and inside the
                    // image. An exact mapping, where floor equals ceil, uses one sample.
                    if (xFloor < xCeil && xCeil < oldWidth)
                        sample += originalPixels[yFloor * oldWidth + xCeil] * (1f - (oldY - yFloor)) * (1f - (xCeil - oldX));

                    if (yFloor < yCeil && yCeil < oldHeight)
                    {
                        sample += originalPixels[yCeil * oldWidth + xFloor] * (1f - (yCeil - oldY)) * (1f - (oldX - xFloor));

                        if (xFloor < xCeil && xCeil < oldWidth)
                            sample += originalPixels[yCeil * oldWidth + xCeil] * (1f - (yCeil - oldY)) * (1f - (xCeil - oldX));
                    }

                    tPix[curY * width + curX] = sample;
                }
            }
            return tPix;
        }

         /// <summary>
         /// fromPixels is a row-major block of width by height. The block must fit, with toX plus
         /// width no more than tex.width and toY plus height no more than tex.height, or the index
         /// goes out of range.
         /// </summary>
         static public void CopyFrom(Texture2D tex, Color[] fromPixels, int toX, int toY, int fromX, int fromY, int width, int height)
        {
            int texWidth = tex.width;
            Color[] clrs = tex.GetPixels(0);
            for (int hIndex = 0; hIndex < height; ++hIndex)
            {
                for (int wIndex = 0; wIndex < width; ++wIndex)
                {
                    clrs[((hIndex + toY) * texWidth) + wIndex + toX] = fromPixels[hIndex * width + wIndex];
                }
            }

            tex.SetPixels(clrs, 0);
            // Passing false keeps the texture readable, so later copies can read it again.
            tex.Apply(tex.mipmapCount > 1, false);
        }



        /// <summary>
        /// Overwrites every pixel of mip 0 with aColor before uploading.
        /// </summary>
        static public void Fill(Texture2D tex, Color aColor)
        {
            Color[] clrs = tex.GetPixels(0);
            for (int hIndex = 0; hIndex < clrs.Length; ++hIndex)
            {
                clrs[hIndex] = aColor;
            }

            tex.SetPixels(clrs, 0);
            tex.Apply(tex.mipmapCount > 1, false);
        }
    }
}
