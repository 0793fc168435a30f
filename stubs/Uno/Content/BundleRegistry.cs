// Stand-in for the Uno engine: the bundle registry, loading bundle files from the folder bundle/ beside the program.
using System;
using System.IO;
using Uno.Content.Fonts;
using Uno.Graphics;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Uno.Runtime.Implementation.Internal
{
	public static class BundleRegistry
	{
		static object[] _objects = new object[0];

		public static void Init(int count)
		{
			_objects = new object[count];
		}

		public static void EnqueueFontFace(int index, string fileName)
		{
			PathOf(fileName);
			// The font file is only checked to exist; it is not read.
			_objects[index] = new FontFace(fileName);
		}

		public static void EnqueueTexture2D(int index, string fileName)
		{
			// Only the width and height in the PNG header are read; the texture is created empty,
			// with no pixels loaded from the file.
			_objects[index] = new Texture2D(PngSize(PathOf(fileName)), Format.RGBA8888, false);
		}

		public static void EnqueueBuffer(int index, string fileName)
		{
			_objects[index] = new Buffer(File.ReadAllBytes(PathOf(fileName)));
		}

		public static void RegisterBundleFile(int index, string fileName)
		{
			PathOf(fileName);
			_objects[index] = new BundleFile(fileName);
		}

		public static void Register(int index, object value)
		{
			var program = value as GLProgram;
			if (program != null)
				program.BundleIndex = index;
			_objects[index] = value;
		}

		public static object Get(int index)
		{
			return _objects[index];
		}

		internal static string PathOf(string fileName)
		{
			var path = Path.Combine(AppContext.BaseDirectory, "bundle", fileName);
			if (!File.Exists(path))
				throw new FileNotFoundException("No bundle file " + fileName, path);
			return path;
		}

		static Int2 PngSize(string path)
		{
			var header = new byte[24];
			using (var file = File.OpenRead(path))
			{
				if (file.Read(header, 0, header.Length) != header.Length || header[1] != 'P' || header[2] != 'N' || header[3] != 'G')
					throw new InvalidDataException(path + " is not a PNG file");
			}
			return new Int2(BigEndian(header, 16), BigEndian(header, 20));
		}

		static int BigEndian(byte[] bytes, int offset)
		{
			return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
		}
	}
}
