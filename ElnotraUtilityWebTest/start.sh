#!/usr/bin/env bash
# 启动测试站点：需要时构建，链接 bin/ffmpeg.exe，缺少时生成演示媒体，
# 以 fastcgi-mono-server4 在 nginx 之后提供站点（仅绑定 127.0.0.1），直至停止。
# 端口：ELNOTRA_PORT（默认 8080）；FastCGI 端口：ELNOTRA_FASTCGI_PORT（默认 ELNOTRA_PORT + 1000）。
set -euo pipefail

here=$(cd "$(dirname "$0")" && pwd)
root="$here/src"
port="${ELNOTRA_PORT:-8080}"
fastcgi_port="${ELNOTRA_FASTCGI_PORT:-$((port + 1000))}"
export MONO_IOMAP=all

# 构建（站点程序集不存在或源文件较新时）
site_dll="$root/bin/Elnotra.Utility.WebTest.dll"
if [ ! -f "$site_dll" ] || [ -n "$(find "$root" "$here/../Elnotra" -newer "$site_dll" \( -name '*.cs' -o -name '*.csproj' \) -print -quit)" ]; then
  dotnet build "$here/ElnotraUtilityWebTest.csproj" -nologo -v q
fi
ln -sf "$(command -v ffmpeg)" "$root/bin/ffmpeg.exe"

# 演示媒体：_demo.mkv（视频、音频、字幕，5 分 10 秒），_demo.mp4（视频、音频）
if [ ! -f "$root/_demo.mkv" ]; then
  srt=$(mktemp --suffix=.srt)
  printf '1\n00:00:01,000 --> 00:05:00,000\nElnotra demo\n' > "$srt"
  ffmpeg -v error -y -f lavfi -i testsrc=size=320x240:rate=10:duration=310 -f lavfi -i sine=frequency=440:duration=310 -i "$srt" \
    -map 0 -map 1 -map 2 -c:v libx264 -preset ultrafast -pix_fmt yuv420p -c:a aac -c:s srt \
    -metadata:s:a:0 language=eng -metadata:s:s:0 language=chi "$root/_demo.mkv"
  rm -f "$srt"
fi
if [ ! -f "$root/_demo.mp4" ]; then
  ffmpeg -v error -y -f lavfi -i testsrc=size=480x270:rate=25:duration=10 -f lavfi -i sine=frequency=440:duration=10 \
    -c:v libx264 -preset ultrafast -pix_fmt yuv420p -c:a aac -movflags +faststart "$root/_demo.mp4"
fi

# nginx：静态文件直接提供，其余交给 FastCGI
state=$(mktemp -d)
cat > "$state/nginx.conf" <<CONF
user $(id -un) $(id -gn);
worker_processes 1;
pid $state/nginx.pid;
error_log $state/error.log;
events { worker_connections 64; }
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_body_temp_path $state/body;
  fastcgi_temp_path $state/fastcgi;
  proxy_temp_path $state/proxy;
  uwsgi_temp_path $state/uwsgi;
  scgi_temp_path $state/scgi;
  server {
    listen 127.0.0.1:$port;
    root $root;
    location ~* \.(css|js|jpg|jpeg|png|gif|ico|mp4|mkv|xap)\$ { try_files \$uri =404; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$fastcgi_port;
    }
  }
}
CONF

cleanup() { kill $(jobs -p) 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$state"; }
trap cleanup EXIT
trap 'exit 0' INT TERM

fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:"$fastcgi_port" &
nginx -c "$state/nginx.conf" -g 'daemon off;' &
echo "Elnotra test site: http://127.0.0.1:$port/TestProject/FileNameInfoTest.aspx"
wait
