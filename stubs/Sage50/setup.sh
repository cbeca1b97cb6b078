#!/usr/bin/env bash
# STAND-IN setup: builds sage50.sql into a SQLite file and registers it with unixODBC as the DSN that
# Sage 50 would serve (SageLine50v24), through Debian's SQLite3 ODBC driver.
# Needs: apt-get install unixodbc libsqliteodbc sqlite3. Usage: bash stubs/Sage50/setup.sh [database file]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
db=$(realpath -m "${1:-$here/sage50.db}")
rm -f "$db"
sqlite3 "$db" < "$here/sage50.sql"
printf '[SageLine50v24]\nDescription=Sage 50 stand-in\nDriver=SQLite3\nDatabase=%s\n' "$db" > "$here/odbc.ini.tmp"
odbcinst -i -s -l -r < "$here/odbc.ini.tmp" >/dev/null
rm -f "$here/odbc.ini.tmp"
echo "DSN SageLine50v24 -> $db"
