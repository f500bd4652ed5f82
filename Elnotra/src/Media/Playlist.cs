/*
 * Holds playlist settings and a sequence of PlaylistItem objects and renders them as one XML
 * string. Every constructor stores the items and the AutoLoad and AutoPlay flags, then calls
 * InitPlaylist, which switches on the four Enable flags. StartMuted and StartWithPlaylistShowing
 * keep the bool default false unless set afterwards. ToString reads the properties when it is
 * called, so changes made after construction show up in the output.
 */
using Elnotra.Extensions;
using System.Collections.Generic;
using System.Text;

namespace Elnotra.Media
{
    /// <summary>
    /// Playlist.xml 帮助类型。
    /// </summary>
    public class Playlist
    {
        /// <summary>
        /// 构造一个播放列表实例。
        /// </summary>
        /// <param name="items">项目列表集合。</param>
        public Playlist(IEnumerable<PlaylistItem> items)
            : this(items, true, true)
        {
        }

        /// <summary>
        /// 构造一个播放列表实例。
        /// </summary>
        /// <param name="items">项目列表集合。</param>
        /// <param name="autoLoad">自动加载。</param>
        /// <param name="autoPlay">自动播放。</param>
        public Playlist(IEnumerable<PlaylistItem> items, bool autoLoad, bool autoPlay)
        {
            // The caller's sequence is stored by reference, not copied, and is enumerated again on
            // each ToString call, so later changes to it show up in the XML.
            Items = items;
            InitPlaylist(autoLoad, autoPlay);
        }

        /// <summary>
        /// 构造一个播放列表实例。
        /// </summary>
        /// <param name="item">项目。</param>
        public Playlist(PlaylistItem item)
            : this(item, true, true)
        {
        }

        /// <summary>
        /// 构造一个播放列表实例。
        /// </summary>
        /// <param name="item">项目。</param>
        /// <param name="autoLoad">自动加载。</param>
        /// <param name="autoPlay">自动播放。</param>
        public Playlist(PlaylistItem item, bool autoLoad, bool autoPlay)
        {
            // The single item is wrapped by TryAsEnumerable so that ToString treats both
            // constructor forms alike.
            Items = item.TryAsEnumerable();
            InitPlaylist(autoLoad, autoPlay);
        }

        /// <summary>
        /// 初始化播放列表。
        /// </summary>
        /// <param name="autoLoad">自动加载。</param>
        /// <param name="autoPlay">自动播放。</param>
        private void InitPlaylist(bool autoLoad, bool autoPlay)
        {
            AutoLoad = autoLoad;
            AutoPlay = autoPlay;

            // These four flags are set here rather than taken as parameters, so every new instance
            // starts with them true and callers turn them off through the setters.
            this.EnableOffline = true;
            this.EnablePopOut = true;
            this.EnableCaptions = true;
            this.EnableCachedComposition = true;
        }

        /// <summary>
        /// 获取或设置项目集合。
        /// </summary>
        public IEnumerable<PlaylistItem> Items { get; private set; }
        /// <summary>
        /// 获取是否自动加载。
        /// </summary>
        public bool AutoLoad { get; private set; }
        /// <summary>
        /// 获取是否自动播放。
        /// </summary>
        public bool AutoPlay { get; private set; }
        /// <summary>
        /// 获取或设置是否开启离线功能。
        /// </summary>
        public bool EnableOffline { get; set; }
        /// <summary>
        /// 获取或设置是否在新窗口打开。
        /// </summary>
        public bool EnablePopOut { get; set; }
        /// <summary>
        /// 获取或设置是否开启标题。
        /// </summary>
        public bool EnableCaptions { get; set; }
        /// <summary>
        /// 获取或设置是否开启缓存组件。
        /// </summary>
        public bool EnableCachedComposition { get; set; }
        /// <summary>
        /// 获取或设置是否开启静音。
        /// </summary>
        public bool StartMuted { get; set; }
        /// <summary>
        /// 设置启动播放时是否显示播放列表，默认不显示。
        /// </summary>
        public bool StartWithPlaylistShowing { get; set; }


        /// <summary>
        /// 将播放列表转换为XML字符串。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Single-string calls such as this one bind to StringBuilder's own Append(string) and
            // are copied as is. The calls below that pass a value go to the Append extension in
            // StringBuilderExtensions, and so through AppendFormat, which puts the
            // TryToLowerString text in place of {0}. StretchNonSquarePixels is always written as
            // NoStretch.
            sb.Append("<Playlist>");

            // <!-- 自动播放列表 -->
            sb.Append("<AutoLoad>{0}</AutoLoad>", AutoLoad.TryToLowerString());
            // <!-- 自动播放 -->
            sb.Append("<AutoPlay>{0}</AutoPlay>", AutoPlay.TryToLowerString());
            // <!-- 启动离线功能 -->
            sb.Append("<EnableOffline>{0}</EnableOffline>", EnableOffline.TryToLowerString());
            // <!-- 启动弹出窗口 -->
            sb.Append("<EnablePopOut>{0}</EnablePopOut>", EnablePopOut.TryToLowerString());
            // <!-- 启用标题 -->
            sb.Append("<EnableCaptions>{0}</EnableCaptions>", EnableCaptions.TryToLowerString());
            // <!-- 启用存储组件 -->
            sb.Append("<EnableCachedComposition>{0}</EnableCachedComposition>", EnableCachedComposition.TryToLowerString());
            // <!-- 伸展像素 -->
            sb.Append("<StretchNonSquarePixels>NoStretch</StretchNonSquarePixels>");
            // <!-- 静音 -->
            sb.Append("<StartMuted>{0}</StartMuted>", StartMuted.TryToLowerString());
            // <!-- 启动时显示播放列表 -->
            sb.Append("<StartWithPlaylistShowing>{0}</StartWithPlaylistShowing>", StartWithPlaylistShowing.TryToLowerString());

            #region Items
            sb.Append("<Items>");
            // Items is enumerated here without a null check; null entries in it are skipped below,
            // and every other item adds its own ToString text in sequence order.
            foreach (PlaylistItem item in Items)
            {
                // Each item's text goes through the single-argument Append, so braces in it are
                // not treated as format placeholders and the text is inserted verbatim.
                if (item != null)
                    sb.Append(item.ToString());
            }
            sb.Append("</Items>");
            #endregion

            sb.Append("</Playlist>");
            // Element order is fixed: the settings first, then Items, all inside one Playlist root
            // with no XML declaration.
            return sb.ToString();
        }

    }
}
