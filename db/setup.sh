#!/usr/bin/env bash
# Starts the local PostgreSQL server (installing Debian's postgresql when it is missing) and makes
# the database of PersistanceFactory's default connection string afresh from db/schema.sql.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s postgresql >/dev/null 2>&1; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
service postgresql start
until pg_isready -q -h localhost; do sleep 1; done
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -c 'SET client_min_messages = warning' \
    -c 'DROP DATABASE IF EXISTS mzserviceticket WITH (FORCE)' \
    -c 'DROP ROLE IF EXISTS mzserviceticket' \
    -c "CREATE ROLE mzserviceticket LOGIN PASSWORD 'mzserviceticket'" \
    -c 'CREATE DATABASE mzserviceticket OWNER mzserviceticket'
PGPASSWORD=mzserviceticket psql -q -v ON_ERROR_STOP=1 -h localhost -U mzserviceticket -d mzserviceticket -f schema.sql
