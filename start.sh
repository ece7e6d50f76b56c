#!/bin/sh
# 建库（没有时），再以 fastcgi-mono-server4 提供 web/，nginx 在 127.0.0.1:8080 转发
cd "$(dirname "$0")"
if [ ! -f web/App_Data/guestbook.db ]; then
  mkdir -p web/App_Data
  cat src/guestbook.sql stubs/wms.sql | sqlite3 web/App_Data/guestbook.db
fi
fastcgi-mono-server4 --applications=/:"$PWD/web" --socket=tcp:127.0.0.1:9000 > /tmp/guestbook-fastcgi.log 2>&1 &
nginx -p "$PWD/" -c nginx.conf
