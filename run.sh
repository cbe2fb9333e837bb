#!/bin/sh
# Builds the site and serves it on 127.0.0.1:8080 (Mono FastCGI behind nginx).
set -e
cd "$(dirname "$0")"
dotnet build src
[ -f src/App_Data/auditions.db ] || sqlite3 src/App_Data/auditions.db < src/App_Data/schema.sql
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9001 &
exec nginx -p "$PWD" -c nginx.conf -g 'daemon off;'
