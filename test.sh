#!/usr/bin/env bash
# 构建全部项目并运行全部测试：缺少的 Debian 包先装上，MariaDB 在 127.0.0.1 上启动并建好三个库和用户。
set -euo pipefail
cd "$(dirname "$0")"

missing=""
for pkg in mono-complete xvfb xauth mariadb-server fonts-wqy-microhei; do
    dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql -e "CREATE USER IF NOT EXISTS 'abcsyn'@'%' IDENTIFIED BY 'abcsyn'"
for db in abc_a abc_b abc_sh; do
    mysql -e "CREATE DATABASE IF NOT EXISTS $db CHARACTER SET utf8mb4; GRANT ALL ON $db.* TO 'abcsyn'@'%'"
    mysql "$db" < src/TGLDataSynTool/schema.sql
done

dotnet build TGLDataSyn.slnx

runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
result=$(mktemp)
status=0
MONO_IOMAP=all timeout 1200 xvfb-run -a mono "$runner" tests/TGLDataSyn.Tests/bin/Debug/net48/TGLDataSyn.Tests.dll -parallel none | tee "$result" || status=$?
set -- $(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$result" | tr -c '0-9' ' ')
rm -f "$result"
total=${1:-0}
failed=$(( ${2:-0} + ${3:-0} ))
if [ "$total" -eq 0 ]; then
    echo "no test ran"
    exit 1
fi
echo "$((total - failed)) passed, $failed failed"
exit $status
