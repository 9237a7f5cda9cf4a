#!/bin/bash
# Sample database of the SQL assistant: starts Debian's PostgreSQL if it is down, creates the user
# and the database "sample" with its tables and rows, and the ODBC data source QuabeVexSample
# (unixODBC, driver odbc-postgresql, server 127.0.0.1). Run as root (CI) or as a user who may sudo.
set -e
cd "$(dirname "$0")"
DSN=QuabeVexSample DB=sample DBUSER=quabevex DBPASS=quabevex
SUDO=; ASPG="runuser -u postgres --"
[ "$(id -u)" = 0 ] || { SUDO=sudo; ASPG="sudo -u postgres"; }

read -r VER CLUSTER STATUS < <(pg_lsclusters -h | awk '{print $1, $2, $4; exit}')
if [ "$STATUS" != online ]; then
  $SUDO pg_ctlcluster "$VER" "$CLUSTER" start
fi
PSQL="$ASPG psql -q -v ON_ERROR_STOP=1"
for i in $(seq 20); do $PSQL -c 'select 1' >/dev/null 2>&1 && break; sleep 1; done

$PSQL -c "DO \$\$BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = '$DBUSER') THEN
    CREATE ROLE $DBUSER LOGIN PASSWORD '$DBPASS';
  END IF; END\$\$;"
$PSQL -tAc "SELECT 1 FROM pg_database WHERE datname = '$DB'" | grep -q 1 || $PSQL -c "CREATE DATABASE $DB OWNER $DBUSER"
$PSQL -d "$DB" -f sample.sql

INI=$(mktemp)
cat > "$INI" <<INI
[$DSN]
Description=QuabeVex sample database (PostgreSQL)
Driver=PostgreSQL Unicode
Servername=127.0.0.1
Port=5432
Database=$DB
Username=$DBUSER
Password=$DBPASS
INI
# System DSN when root may write /etc/odbc.ini, else a user DSN in ~/.odbc.ini.
if [ -w /etc/odbc.ini ] || [ "$(id -u)" = 0 ]; then odbcinst -i -s -l -r < "$INI"; else odbcinst -i -s -h -r < "$INI"; fi
rm -f "$INI"
echo "data source $DSN: database $DB on 127.0.0.1, user $DBUSER"
