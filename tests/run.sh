#!/usr/bin/env bash
# 构建全部并运行所有测试：xunit 测试（Mono 下）与页面检查。
set -u

top=$(cd "$(dirname "$0")/.." && pwd)
export MONO_IOMAP=all
status=0

# 不设 UTF-8 区域（如守护进程）：中文文件名的媒体信息也须读得出。
LC_ALL=C dotnet test "$top/tests/Elnotra.Tests/Elnotra.Tests.csproj" -nologo || status=1
bash "$top/tests/pages.sh" || status=1

exit $status
