#!/usr/bin/env bash
# 页面检查：以 README 的启动命令在空闲端口启动站点，请求每个页面并检查其输出的行，然后停止站点。
set -u

top=$(cd "$(dirname "$0")/.." && pwd)
root="$top/ElnotraUtilityWebTest/src"
read -r port fastcgi_port < <(python3 -c 'import socket
s = [socket.socket() for _ in range(2)]
for x in s: x.bind(("127.0.0.1", 0))
print(*[x.getsockname()[1] for x in s])')
base="http://127.0.0.1:$port"
log=$(mktemp)

setsid env ELNOTRA_PORT="$port" ELNOTRA_FASTCGI_PORT="$fastcgi_port" bash "$top/ElnotraUtilityWebTest/start.sh" > "$log" 2>&1 &
site=$!
trap 'kill -- -$site 2>/dev/null; wait $site 2>/dev/null; rm -f "$log"' EXIT

# nginx answers before the FastCGI server listens: wait for a page.
for _ in $(seq 1 180); do
  curl -sf -o /dev/null -m 60 "$base/TestProject/FileNameInfoTest.aspx" && break
  sleep 1
done

passed=0
failed=0
body=""

# 一个检查：名称，然后是条件（命令）；条件失败则记下。
result() {
  if [ -z "$2" ]; then passed=$((passed + 1)); echo "ok   $1"
  else failed=$((failed + 1)); printf 'FAIL %s%b\n' "$1" "$2"; fi
}
# 页面输出中必须有的片段。
page() {
  local name=$1 missing="" want
  shift
  body=$(curl -s -m 120 "$base/TestProject/$name.aspx")
  for want in "<title>" "/TestProject/_themepack/themes.css" "Processing: " "$@"; do
    grep -qF -- "$want" <<< "$body" || missing="$missing\n    missing: $want"
  done
  result "$name" "$missing"
}
# 一行测试输出：单元、结果[、目标]。
line() {
  if [ $# -eq 3 ]; then printf '<span class="font-bold">%s</span>： <span class="color-red">%s</span> / <span class="color-blue">%s</span><br/>' "$1" "$2" "$3"
  else printf '<span class="font-bold">%s</span>： <span class="color-red">%s</span><br/>' "$1" "$2"; fi
}
count() { grep -oF -- "$1" <<< "$body" | wc -l; }
info() { mediainfo --Inform="$1" "$2" | tr -d '\n'; }

page FileNameInfoTest \
  "$(line BaseName FileNameInfo FileNameInfo)" "$(line Extension aspx aspx)" "$(line HasExtension True True)" \
  "$(line ChangeBaseName NewFileNameInfo.aspx NewFileNameInfo)" "$(line ChangeExtension FileNameInfo.html .html)" \
  "$(line Equals True FileNameInfo.aspx)" "$(line EqualsExtension True .aspx)" "$(line ToString FileNameInfo.aspx FileNameInfo.aspx)"

page ElnotraSettingsTest \
  "$(line IsStandardComputing true)" "$(line AppEncoding utf-8)" "$(line DefaultImageFormat Jpeg)" "$(line DefaultThumbnailMaxSize '160, 120')"

text='我是谁？；Who am I ?'
page AlgorithmTest \
  "$(line 'MD5 加密' "$(printf %s "$text" | md5sum | cut -d' ' -f1)")" \
  "$(line 'SHA1 加密' "$(printf %s "$text" | sha1sum | cut -d' ' -f1)")" \
  "$(line 'SHA256 加密' "$(printf %s "$text" | sha256sum | cut -d' ' -f1)")" \
  "$(line 'SHA384 加密' "$(printf %s "$text" | sha384sum | cut -d' ' -f1)")" \
  "$(line 'SHA512 加密' "$(printf %s "$text" | sha512sum | cut -d' ' -f1)")"
result "AlgorithmTest: 4 decoded texts, 9 Verify True" \
  "$([ "$(count "/ <span class=\"color-blue\">$text</span>")" = 4 ] && [ "$(count '<span class="color-red">True</span> / <span class="color-blue">True</span>')" = 9 ] || echo '\n    wrong count')"

page EnumTest \
  "$(line Text/DefaultValue 小于/0)" "$(line Text/DefaultValue 小于或等于/1)" "$(line Text/DefaultValue 等于/2)" \
  "$(line Text/DefaultValue 大于/3)" "$(line Text/DefaultValue 大于或等于/4)" "$(line Text/DefaultValue 整除/5)
    <hr class=\"separation\" />"

page LangpackTest \
  "$(line Name zh-CN)" "$(line LocalName 简体中文)" "$(line Elnotra.Extensions.IntCompare 整数比较方式)" \
  "$(line FileNotExists '文件不存在：{0}')
    <hr class=\"separation\" />" "$(line Watermark 水印)"

logfile="$root/log/$(date +%F).log"
before=$( [ -f "$logfile" ] && wc -l < "$logfile" || echo 0)
page LoggerTest "$(line Debug 测试调试记录！)" "$(line Fatal 测试致命记录！)" "$(line ImportComponents '缺少导入的组件：{0}')"
after=$( [ -f "$logfile" ] && wc -l < "$logfile" || echo 0)
result "LoggerTest: six new log lines" "$([ $((after - before)) = 6 ] && tail -n 1 "$logfile" | grep -q '\[Error\] ImportComponents$' || echo "\n    $before -> $after lines")"

mkv="$root/_demo.mkv"
page MediaInfoTest \
  "$(line Format "$(info 'General;%Format%' "$mkv")")" "$(line FileSize "$(info 'General;%FileSize%' "$mkv")")" \
  "$(line Width "$(info 'Video;%Width%' "$mkv")")" "$(line Height "$(info 'Video;%Height%' "$mkv")")" \
  "$(line SamplingRate "$(info 'Audio;%SamplingRate%' "$mkv")")" "$(line Language "$(info 'Text;%Language/String%' "$mkv")")"

mp4="$root/_demo.mp4"
page MediaPlayerTest \
  "width=\"$(info 'Video;%Width%' "$mp4")px\" height=\"$(info 'Video;%Height%' "$mp4")px\"" \
  "<param name=\"initParams\" value='id=,playerSettings=<Playlist><AutoLoad>true</AutoLoad>" \
  "<Items><PlaylistItem><MediaSource>$base/_demo.mp4</MediaSource><Title>_demo.mp4</Title><FileSize>$(info 'General;%FileSize%' "$mp4")</FileSize>"

rm -f "$root/_demo.jpg" "$root/_demo_thumb.jpg"
page MediaCatchShots '<img src="/_demo_thumb.jpg" alt="视频截图" />' "AdditionalConsuming: "
size() { curl -s -m 10 "$base/$1" | ffprobe -v error -show_entries stream=width,height -of csv=p=0 - 2>/dev/null; }
result "MediaCatchShots: frame 320x240, thumbnail 160x120 served" \
  "$([ "$(size _demo.jpg)" = 320,240 ] && [ "$(size _demo_thumb.jpg)" = 160,120 ] || echo '\n    wrong images')"

[ "$failed" = 0 ] || { echo "site log:"; cat "$log"; }
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
