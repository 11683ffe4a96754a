#!/usr/bin/env bash
# Part of the SQL Server stand-in (see SqlClient/SqlClient.cs): starts PostgreSQL on
# 127.0.0.1:5433 (as the postgres user when run as root; installs Debian's postgresql when it is
# missing), creates the database isurveyu afresh and loads the schema src/SheetModel/ISurveyU.sql.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=5433
data=/tmp/isurveyu-pgdata

if ! ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_owner() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

# A data folder left by an earlier run whose server is gone may hold a stale postmaster.pid
# (its PID since taken by another process), so it is not reused: the folder is made afresh.
if ! "$bin/pg_isready" -q -h 127.0.0.1 -p "$port"; then
  rm -rf "$data"
  mkdir -p "$data"
  if [ "$(id -u)" = 0 ]; then chown postgres "$data"; fi
  as_owner "$bin/initdb" -D "$data" -U postgres --auth=trust >/dev/null
  as_owner "$bin/pg_ctl" -D "$data" -w -l "$data/server.log" \
    -o "-c listen_addresses=127.0.0.1 -p $port -k /tmp" start >/dev/null
fi

export PGOPTIONS="-c client_min_messages=warning"
psql=("$bin/psql" -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres)
"${psql[@]}" -d postgres -c "DROP DATABASE IF EXISTS isurveyu WITH (FORCE)" -c "CREATE DATABASE isurveyu"
"${psql[@]}" -d isurveyu -f "$here/../src/SheetModel/ISurveyU.sql"
echo "PostgreSQL is up on 127.0.0.1:$port with a fresh database isurveyu"
