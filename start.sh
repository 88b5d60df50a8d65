#!/usr/bin/env bash
# Builds everything and starts the SQL Server stand-in, fastcgi-mono-server4 and nginx, all on 127.0.0.1.
# `bash start.sh stop` stops them.
set -e
cd "$(dirname "$0")"
mkdir -p .run
for pid in .run/*.pid; do [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true; done
sleep 1
rm -f .run/*.pid
[ "$1" = stop ] && exit 0
if ! (command -v mono && command -v nginx && command -v fastcgi-mono-server4 && command -v curl) >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light curl
fi
dotnet build
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 1433 Dal/schema.sql > .run/sqlserver.log 2>&1 &
echo $! > .run/sqlserver.pid
fastcgi-mono-server4 /applications=/:"$PWD/图书管理系统" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
for i in $(seq 60); do
    (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null && break
    sleep 1
done
nginx -p "$PWD/.run/" -c "$PWD/图书管理系统/nginx.conf"
curl -sf -o /dev/null http://127.0.0.1:8080/UserBorrowWeb.aspx || true
echo "Site: http://127.0.0.1:8080/UserBorrowWeb.aspx"
