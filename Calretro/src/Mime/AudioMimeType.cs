namespace Calretro.Mime
{
    /// <summary>
    /// 音频Mime类型
    /// </summary>
    public enum AudioMimeType
    {
        /// <summary>
        /// Mp3格式
        /// </summary>
        [EnumExtension(Text = "Mp3", ExtensionValue = "audio/mp3")]
        Mp3 = 0,
        /// <summary>
        /// Wav格式
        /// </summary>
        [EnumExtension(Text = "Wav", ExtensionValue = "audio/wav")]
        Wav = 1,
        /// <summary>
        /// wma格式 
        /// </summary>
        [EnumExtension(Text = "Wma", ExtensionValue = "audio/x-ms-wma")]
        Wma = 2,
    }
}
