#!/bin/bash
# Sets up the program's database on this machine's PostgreSQL 15: starts it, creates the login and
# the database with the schema if they are missing (setup.sh [database [fresh]]: "fresh" drops the
# database first), and adds this machine's user as an Employee
# (domain\user as the program looks it up; Mono gives the machine name as the domain).
# Settings for the connection dialog: server 127.0.0.1, database xmlorders, logon orders_app,
# password orders_pass.
set -e
cd "$(dirname "$0")"
DB=${1:-xmlorders}
FRESH=$2
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
if [ -z "$(psql_admin "-c \"SELECT 1 FROM pg_roles WHERE rolname = 'orders_app'\"")" ]; then
    psql_admin "-c \"CREATE ROLE orders_app LOGIN PASSWORD 'orders_pass'\""
fi
if [ "$FRESH" = fresh ]; then
    psql_admin "-c \"DROP DATABASE IF EXISTS $DB WITH (FORCE)\""
fi
if [ -z "$(psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname = '$DB'\"")" ]; then
    psql_admin "-c \"CREATE DATABASE $DB OWNER orders_app\""
    PGPASSWORD=orders_pass psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U orders_app -d "$DB" -f schema.sql
fi
echo "INSERT INTO Employee (UserID, BusID, Site) VALUES (:'user', 1, 1) ON CONFLICT (UserID) DO NOTHING" |
    PGPASSWORD=orders_pass psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U orders_app -d "$DB" -v user="$(hostname)\\$(id -un)"
