// Stands in for the Unity engine: cameras, renderers, materials, textures, sprites, the screen
// capture and the inspector attributes. Nothing is drawn: a capture is a blank image.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView { get; set; } = 60;

        /// <summary>
        /// The first camera on an active object.
        /// </summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); }
        }
    }

    public class MeshRenderer : Component
    {
        private Material instance;

        /// <summary>
        /// This renderer's own material.
        /// </summary>
        public Material material
        {
            get { return instance ?? (instance = new Material()); }
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        internal Material()
        {
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return textures.TryGetValue(name, out Texture texture) ? texture : null;
        }
    }

    /// <summary>
    /// An image known by its name only.
    /// </summary>
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// Stands in for the renderer: saves a blank Screen.width x Screen.height PNG image as
        /// filename in persistentDataPath.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            // Grey, 8 bits a pixel: each row is a filter byte and the pixels, all 0.
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, Screen.width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Screen.height);
            header[8] = 8;
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                zlib.Write(new byte[(Screen.width + 1) * Screen.height]);
            }
            using (FileStream file = File.Create(Path.Combine(Application.persistentDataPath, filename)))
            {
                file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
                WriteChunk(file, "IHDR", header);
                WriteChunk(file, "IDAT", pixels.ToArray());
                WriteChunk(file, "IEND", new byte[0]);
            }
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] chunk = new byte[data.Length + 12];
            BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            // CRC-32 of the type and data.
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < chunk.Length - 4; i++)
            {
                crc ^= chunk[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(chunk.Length - 4), ~crc);
            stream.Write(chunk);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ColorUsageAttribute : Attribute
    {
        public ColorUsageAttribute(bool showAlpha, bool hdr)
        {
        }
    }
}
