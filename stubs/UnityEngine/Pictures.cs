// Stand-in for the Unity engine: pictures without a renderer. A camera's Render fills a
// screen-sized buffer with its background colour and passes it through the image effects on
// the camera; textures hold real pixels and encode real PNG files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }

		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object other) { return other is Color && this == (Color)other; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextureFormat { ARGB32 = 5 }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	public class Texture : Object
	{
		internal Color[] pixels;
		public int width { get; protected set; }
		public int height { get; protected set; }

		protected void Allocate(int w, int h)
		{
			width = w;
			height = h;
			pixels = new Color[w * h];
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>What ReadPixels reads: the last camera render.</summary>
		public static RenderTexture active;

		/// <summary>
		/// The depth argument is ignored and no depth buffer is made, whereas Unity allocates one
		/// with that many bits.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { Allocate(width, height); }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { Allocate(width, height); }
		/// <summary>
		/// Format and mipmap are ignored: pixels are always kept as Color values and no mip levels
		/// exist, unlike Unity.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Allocate(width, height); }

		/// <summary>
		/// An index outside the texture is neither clamped nor wrapped by wrap mode, as Unity does;
		/// x past the width reads into the next row, and a y out of range throws.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>
		/// Does nothing here, since pixels are read straight from the array; in Unity, Apply
		/// uploads the changes to the graphics card.
		/// </summary>
		public void Apply() { }

		/// <summary>Copies the rectangle of the active render into this texture at (destX, destY).</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y;
					if (from != null && sx < from.width && sy < from.height && destX + x < width && destY + y < height)
					{
						SetPixel(destX + x, destY + y, from.pixels[sy * from.width + sx]);
					}
				}
			}
		}

		/// <summary>An 8-bit RGBA PNG, top row first.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = GetPixel(x, y);
					raw.WriteByte(Byte(c.r));
					raw.WriteByte(Byte(c.g));
					raw.WriteByte(Byte(c.b));
					raw.WriteByte(Byte(c.a));
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte Byte(float v)
		{
			if (float.IsNaN(v) || v <= 0) return 0;
			return v >= 1 ? (byte)255 : (byte)Math.Round(v * 255);
		}

		static void BigEndian(byte[] into, int at, uint value)
		{
			into[at] = (byte)(value >> 24);
			into[at + 1] = (byte)(value >> 16);
			into[at + 2] = (byte)(value >> 8);
			into[at + 3] = (byte)value;
		}

		static void Chunk(Stream to, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			to.Write(head, 0, 8);
			to.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			BigEndian(tail, 0, ~crc);
			to.Write(tail, 0, 4);
		}
	}

	public class Shader : Object
	{
		/// <summary>Host's part: whether this machine's graphics card could run the shader.</summary>
		public bool isSupported = true;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Color color = Color.white;

		public Material(Shader shader) { this.shader = shader; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { object v; properties.TryGetValue(propertyName, out v); return v as Texture; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; properties.TryGetValue(propertyName, out v); return v is float ? (float)v : 0f; }
	}

	public static class SystemInfo
	{
		/// <summary>Host's part: set false for a machine without image effects.</summary>
		public static bool supportsImageEffects = true;
	}

	public static class Graphics
	{
		/// <summary>Copies the source into the destination; the material gets the source as _MainTex.</summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			mat.mainTexture = source;
			// The material's shader is never run and the pixels are copied unchanged, whereas
			// Unity draws the source through the material into the destination.
			Array.Copy(source.pixels, dest.pixels, Math.Min(source.pixels.Length, dest.pixels.Length));
		}
	}

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get
			{
				foreach (GameObject go in GameObject.all)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return cam;
				}
				return null;
			}
		}

		/// <summary>Fills a screen-sized buffer with the background colour, then runs the camera's image effects over it.</summary>
		public void Render()
		{
			RenderTexture shown = new RenderTexture(Screen.width, Screen.height, 24);
			for (int i = 0; i < shown.pixels.Length; i++) shown.pixels[i] = backgroundColor;
			foreach (MonoBehaviour effect in GetComponents<MonoBehaviour>())
			{
				if (!effect.enabled) continue;
				if (!Messages.Has(effect, "OnRenderImage")) continue;
				RenderTexture next = new RenderTexture(Screen.width, Screen.height, 24);
				Messages.Call(effect, "OnRenderImage", shown, next);
				shown = next;
			}
			RenderTexture.active = shown;
		}
	}
}
