namespace Calretro
{
    using System;

    public static class AlgoExtensions
    {
        public static bool VerifyBase64String(this string base64String)
        {
            return base64String.StartsWith(_base64Key) ? true : false;
        }

        /// <summary>
        /// 转换字符串为Base64编码字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToBase64String(this string str)
        {
            if (Helper.IsNullOrEmpty(str)) return str;
            byte[] newbytes = AppStart.Encoding.GetBytes(str);
            return _base64Key + AlgoHelper.ForwardFormatChars(Convert.ToBase64String(newbytes));
        }

        /// <summary>
        /// 解码Base64字符串
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string FromBase64String(this string base64String)
        {
            if (Helper.IsNullOrEmpty(base64String)) return base64String;
            try
            {
                base64String = AlgoHelper.ReverseFormatChars(base64String.TrimStart(_base64Key));
                byte[] newbytes = Convert.FromBase64String(base64String);
                return AppStart.Encoding.GetString(newbytes, 0, newbytes.Length);
            }
            catch
            {
                return base64String;
            }
        }

        public static bool VerifyAesString(this string aesString, AuthorizedEntity auth)
        {
            try
            {
                string str = aesString.FromAesString(auth);
                return str.Equal(aesString) ? false : true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 转换字符串为Aes编码字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="auth"></param>
        /// <returns></returns>
        public static string ToAesString(this string str, AuthorizedEntity auth)
        {
            if (Helper.IsNullOrEmpty(str)) return str;
            int key256Index = -1, iv128Index = -1;
            byte[] key = null;
            byte[] iv = null;
            if (auth == null)
            {
                key256Index = CodecPools.GetKey256Index();
                iv128Index = CodecPools.GetIV128Index();
                key = CodecPools.GenerateKey256(key256Index);
                iv = CodecPools.GenerateIV128(iv128Index);
            }
            else
            {
                key = auth.Key256;
                iv = auth.IV128;
            }
            byte[] newbytes = (byte[])AlgoHelper.CodecAesString(str, key, iv, true);
            str = AlgoHelper.ForwardFormatChars(Convert.ToBase64String(newbytes));
            if (key256Index != -1 && iv128Index != -1)
                str = AiPools.ImplantAiString(str);
            return str;
        }

        /// <summary>
        /// 解码Aes字符串
        /// </summary>
        /// <param name="aesString"></param>
        /// <param name="auth"></param>
        /// <returns></returns>
        public static string FromAesString(this string aesString, AuthorizedEntity auth)
        {
            if (Helper.IsNullOrEmpty(aesString)) return aesString;
            byte[] key = null;
            byte[] iv = null;
            if (auth == null)
            {
                int key256Index = -1, iv128Index = -1;
                aesString = AiPools.RemoveAiString(aesString, out key256Index, out iv128Index);
                if (key256Index >= 0 && iv128Index >= 0)
                {
                    key = CodecPools.GenerateKey256(key256Index);
                    iv = CodecPools.GenerateIV128(iv128Index);
                }
                else return aesString;
            }
            else
            {
                key = auth.Key256;
                iv = auth.IV128;
            }
            aesString = AlgoHelper.ReverseFormatChars(aesString);
            return (string)AlgoHelper.CodecAesString(aesString, key, iv, false);
        }

        static string _base64Key = "!!";
    }
}
