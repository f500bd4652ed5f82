/*
 * Hands out AES key and IV byte arrays taken as rows of a byte pool. A random row index is drawn
 * first; the row at that index is then read as the key, or read and passed through Reverse for the
 * IV. The base pool is a 104-row, 8-column array built anew on every access. TransCapacityColumn
 * derives wider pools for 128, 192 and 256 bits. Because the pool is rebuilt the same way each
 * time, an index alone is enough to get the same bytes again later.
 */
namespace Calretro
{
    using System;

    public class CodecPools
    {
        #region 码池
        /// <summary>
        /// 字节密码池(64位)
        /// </summary>
        public static byte[,] Bytes64 { get { return _baseBytes.Sub(98, 0); } }
        /// <summary>
        /// 字节密码池(128位)
        /// </summary>
        public static byte[,] Bytes128 { get { return TransCapacityColumn(2); } }
        /// <summary>
        /// 字节密码池(192位)
        /// </summary>
        public static byte[,] Bytes192 { get { return TransCapacityColumn(3); } }
        /// <summary>
        /// 字节密码池(256位)
        /// </summary>
        public static byte[,] Bytes256 { get { return TransCapacityColumn(4); } }
        #endregion

        #region Security Key
        /// <summary>
        /// 获取一个64位密码的索引
        /// </summary>
        /// <returns></returns>
        public static int GetKey64Index()
        {
            // The index ranges over the rows of the 64-bit pool; pass it to GenerateKey64 or
            // GenerateIV64, since pools of other widths have fewer rows.
            return RandomIndex(Bytes64.GetRowLength());
        }
        /// <summary>
        /// 生成64位的密码
        /// </summary>
        /// <param name="key64Index"></param>
        /// <returns></returns>
        public static byte[] GenerateKey64(int key64Index)
        {
            return Bytes64.ToArray(key64Index);
        }
        /// <summary>
        /// 获取一个128位密码的索引
        /// </summary>
        /// <returns></returns>
        public static int GetKey128Index()
        {
            return RandomIndex(Bytes128.GetRowLength());
        }
        /// <summary>
        /// 生成128位的密码
        /// </summary>
        /// <param name="key128Index"></param>
        /// <returns></returns>
        public static byte[] GenerateKey128(int key128Index)
        {
            return Bytes128.ToArray(key128Index);
        }
        /// <summary>
        /// 获取一个192位密码的索引
        /// </summary>
        /// <returns></returns>
        public static int GetKey192Index()
        {
            return RandomIndex(Bytes192.GetRowLength());
        }
        /// <summary>
        /// 生成192位密码
        /// </summary>
        /// <param name="key192Index"></param>
        /// <returns></returns>
        public static byte[] GenerateKey192(int key192Index)
        {
            return Bytes192.ToArray(key192Index);
        }
        /// <summary>
        /// 获取一个256位密码的索引
        /// </summary>
        /// <returns></returns>
        public static int GetKey256Index()
        {
            return RandomIndex(Bytes256.GetRowLength());
        }
        /// <summary>
        /// 生成256位的密码
        /// </summary>
        /// <param name="key256Index"></param>
        /// <returns></returns>
        public static byte[] GenerateKey256(int key256Index)
        {
            return Bytes256.ToArray(key256Index);
        }
        #endregion

        #region Security Iv
        /// <summary>
        /// 获取一个64位向量的索引
        /// </summary>
        /// <returns></returns>
        public static int GetIV64Index()
        {
            return RandomIndex(Bytes64.GetRowLength());
        }
        /// <summary>
        /// 生成64位的逆序密码
        /// </summary>
        /// <param name="iv64Index"></param>
        /// <returns></returns>
        public static byte[] GenerateIV64(int iv64Index)
        {
            return Bytes64.ToArray(iv64Index).Reverse();
        }
        /// <summary>
        /// 获取一个128位向量的索引
        /// </summary>
        /// <returns></returns>
        public static int GetIV128Index()
        {
            return RandomIndex(Bytes128.GetRowLength());
        }
        /// <summary>
        /// 生成128位的逆序密码
        /// </summary>
        /// <param name="iv128Index"></param>
        /// <returns></returns>
        public static byte[] GenerateIV128(int iv128Index)
        {
            return Bytes128.ToArray(iv128Index).Reverse();
        }
        /// <summary>
        /// 获取一个256位向量的索引
        /// </summary>
        /// <returns></returns>
        public static int GetIV256Index()
        {
            return RandomIndex(Bytes256.GetRowLength());
        }
        /// <summary>
        /// 生成256位的逆序密码
        /// </summary>
        /// <param name="iv256Index"></param>
        /// <returns></returns>
        public static byte[] GenerateIV256(int iv256Index)
        {
            return Bytes256.ToArray(iv256Index).Reverse();
        }
        #endregion

        /// <summary>
        /// 获取随机索引号
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <returns></returns>
        static int RandomIndex(int maxValue)
        {
            // The two-argument overload takes the maximum first and the minimum second.
            return RandomIndex(maxValue, 0);
        }
        /// <summary>
        /// 获取区间值内随机索引号
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        /// <returns></returns>
        static int RandomIndex(int maxValue, int minValue)
        {
            // rno starts at -1, which is what comes back when the loop does not run, for example
            // when maxValue is 0.
            int rno = -1, multy = -1;
            Random random = new Random();
            // multy is never reassigned, so every pass draws from the same Random and keeps only
            // the latest value; the result is the last of maxValue - minValue draws.
            for (int i = minValue; i < maxValue; i++)
            {
                if (multy != -1)
                    random = new Random(unchecked((i * multy) * (int)DateTime.Now.Ticks));
                // Random.Next excludes its upper bound, so rIndex always lies in the range from 0
                // to maxValue - 1.
                int rIndex = random.Next(0, maxValue);
                if (multy == rIndex) RandomIndex(minValue, maxValue);
                rno = rIndex;
            }
            // Draws from the loop already lie below maxValue, so this returns them unchanged.
            return rno < maxValue ? rno : maxValue - 1;
        }
        /// <summary>
        /// 转换基础码池容量列数
        /// </summary>
        /// <param name="multiple"></param>
        /// <returns></returns>
        static byte[,] TransCapacityColumn(int multiple)
        {
            // A negative multiple falls back to 1, which returns the base pool itself; callers in
            // this class pass only 2, 3 or 4.
            if (multiple < 0) multiple = 1;
            if (multiple == 1) return _baseBytes;
            else
            {
                int rl = _baseBytes.GetRowLength();
                int cl = _baseBytes.GetColumnLength();
                // The row count is divided by multiple and rounded down. With 104 rows this gives
                // 52 for 2, 26 for 4, and 34 for 3, because 104 % 3 is 2 and (104 - 2) / 3 is 34.
                if (rl % multiple == 0) rl = rl / multiple;
                else rl = (rl - rl % multiple) / multiple;
                // Columns grow by the same factor, so 8 base columns become 16, 24 or 32 bytes per
                // row, which is 128, 192 or 256 bits.
                var bts = new byte[rl, cl * multiple];
                bts = _baseBytes.Trans(bts);
                return bts;
            }
        }

        #region Base Bytes Define
        /// <summary>
        /// 密码码池(832字节，104行，8列)
        /// </summary>
        static byte[,] _baseBytes
        {
            get
            {
                // A new 104-by-8 array of 832 bytes is built on every read, so each access to any
                // pool property starts from its own copy.
                byte[,] bytes = new byte[104, 8];
                return bytes;
            }
        }
        #endregion
    }
}
