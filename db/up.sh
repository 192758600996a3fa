#!/bin/bash
# Brings up the database the program runs on: PostgreSQL, standing in for SQL Server, on
# 127.0.0.1 port $PGPORT (55432 by default). Starts the server if none answers there (as the
# postgres user, since PostgreSQL refuses to run as root), creates the database $NORRELIX_DB
# (norrelix by default) with schema dbo first on its search_path, and loads stubs/postgres/
# and then db/schema.sql into it.
#   db/up.sh          keeps a database that is already there
#   db/up.sh --fresh  drops it and loads it anew (the tests start from an empty database)
set -e
cd "$(dirname "$0")/.."
PORT=${PGPORT:-55432}
DB=${NORRELIX_DB:-norrelix}
DATA=/tmp/norrelix-pgdata-$PORT
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
sql() { psql -X -q -h 127.0.0.1 -p "$PORT" -U postgres -v ON_ERROR_STOP=1 "$@"; }

if ! "$BIN/pg_isready" -q -h 127.0.0.1 -p "$PORT"; then
  # A server that runs on $DATA but does not answer on 127.0.0.1 is in another network namespace
  # (a sandbox sharing /tmp): leave it be and start one of our own on a new directory.
  as_pg "$BIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1 && DATA=$(mktemp -d /tmp/norrelix-pgdata-XXXXXX)
  if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"
    [ "$(id -u)" = 0 ] && chown postgres "$DATA"
    as_pg "$BIN/initdb" -D "$DATA" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null
  fi
  as_pg "$BIN/pg_ctl" -D "$DATA" -w -l "$DATA/server.log" \
    -o "-p $PORT -k $DATA -c listen_addresses=127.0.0.1" start >/dev/null
fi

[ "$1" = --fresh ] && sql -d postgres -c "DROP DATABASE IF EXISTS \"$DB\" WITH (FORCE)"
if [ -z "$(sql -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = '$DB'")" ]; then
  sql -d postgres -c "CREATE DATABASE \"$DB\""
  sql -d postgres -c "ALTER DATABASE \"$DB\" SET search_path = dbo, public"
  for f in stubs/postgres/*.sql db/schema.sql; do sql -d "$DB" -f "$f"; done
fi
