/*
 * Derives fixed default keys and vectors of several sizes from one 16-byte value built from a
 * constant Guid. Each property builds its array on every read.
 */
using System;
using System.Linq;
using Elnotra.Extensions;

namespace Elnotra.Security
{
    /// <summary>
    /// 密匙与向量助理（默认密匙与向量均由同一 Guid 导出）。
    /// </summary>
    public class KeyIvHelper
    {
        /// <summary>
        /// Guid.ToByteArray yields 16 bytes, which serve as the 128-bit base for the other sizes.
        /// </summary>
        private static readonly byte[] Key128 = new Guid("4aa28028-9488-4fe6-a314-49e2c72b4952").ToByteArray();

        /// <summary>
        /// 64位密匙。
        /// </summary>
        public static byte[] Key64
        {
            // Key64 and IV64 each take 8 bytes of the same 16; the two calls differ only in their
            // second argument, 0 and 8.
            get { return Key128.TrySubArray(8, 0); }
        }

        /// <summary>
        /// 64位向量。
        /// </summary>
        public static byte[] IV64
        {
            get { return Key128.TrySubArray(8, 8); }
        }

        /// <summary>
        /// 192位密匙（256位密匙移除后8字节）。
        /// </summary>
        public static byte[] Key192
        {
            get { return Key256.TrySubArray(24, 0); }
        }

        /// <summary>
        /// 256位密匙（128位密匙重复两次）。
        /// </summary>
        public static byte[] Key256
        {
            // Concat and ToArray build a new 32-byte array on each read, so a caller that changes
            // it leaves Key128 intact.
            get { return Key128.Concat(Key128).ToArray(); }
        }

        /// <summary>
        /// 128位向量（128位密匙反序）。
        /// </summary>
        public static byte[] IV128
        {
            get { return Key128.Reverse().ToArray(); }
        }
    }
}
