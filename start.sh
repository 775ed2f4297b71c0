#!/usr/bin/env bash
# Builds Virssa and serves it on 127.0.0.1:$PORT (default 8080) in the foreground:
# fastcgi-mono-server4 behind nginx, both stopped when this script ends.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
dotnet build src/Virssa.csproj -nologo -v q
[ -f src/App_Data/Database1.sqlite ] || sqlite3 src/App_Data/Database1.sqlite < src/App_Data/schema.sql
export TMPDIR=$(mktemp -d)
chmod 755 $TMPDIR
sed "s/@PORT@/$PORT/; s/@FCGI_PORT@/$FCGI_PORT/; s|@ROOT@|$PWD/src|" nginx.conf > $TMPDIR/nginx.conf
trap 'kill $(jobs -p) 2>/dev/null; rm -rf $TMPDIR' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:$FCGI_PORT &
nginx -c $TMPDIR/nginx.conf -p $TMPDIR &
wait
