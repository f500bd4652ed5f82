#!/usr/bin/env bash
# 构建全部并运行所有测试：xunit 测试（Mono 下）与页面检查。
set -u

top=$(cd "$(dirname "$0")/.." && pwd)
export MONO_IOMAP=all
status=0

dotnet test "$top/tests/Elnotra.Tests/Elnotra.Tests.csproj" -nologo || status=1
bash "$top/tests/pages.sh" || status=1

exit $status
