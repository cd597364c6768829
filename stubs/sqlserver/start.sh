#!/usr/bin/env bash
# Starts the SQL Server stand-in (tds_server.py) on 127.0.0.1, port 1433 (AEP_SQL_PORT), with one SQL Server login,
# user "aep", password "Aep-Secret1" (AEP_SQL_USER, AEP_SQL_PASSWORD), and one empty database AEP. The databases are
# SQLite files in /tmp/aep-sqlserver/data (AEP_SQL_DIR). Stop with: bash start.sh stop
set -eu
dir=${AEP_SQL_DIR:-/tmp/aep-sqlserver}
here=$(cd "$(dirname "$0")" && pwd)
if [ -f "$dir/server.pid" ]; then
  pid=$(cat "$dir/server.pid"); kill "$pid" 2>/dev/null || true
  for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
fi
[ "${1:-}" = stop ] && exit 0
rm -rf "$dir"; mkdir -p "$dir/data"
: > "$dir/data/AEP.db"
nohup python3 "$here/tds_server.py" --data "$dir/data" --port "${AEP_SQL_PORT:-1433}" \
  --user "${AEP_SQL_USER:-aep}" --password "${AEP_SQL_PASSWORD:-Aep-Secret1}" >"$dir/server.log" 2>&1 &
echo $! > "$dir/server.pid"
sleep 1
