using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

// Stand-in for the engine's Texture2D: its size; there is no renderer, so its pixels stay blank.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			using (Bitmap bitmap = new Bitmap(width, height))
			using (MemoryStream png = new MemoryStream())
			{
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}

		// The size is read from the PNG header; other data gives no texture.
		internal static Texture2D FromPNG(byte[] data)
		{
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return null;
			return new Texture2D(BigEndian(data, 16), BigEndian(data, 20), TextureFormat.RGB24, false);
		}

		private static int BigEndian(byte[] data, int at)
		{
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}
}
