#!/bin/sh
# Starts PostgreSQL 15 (Debian's postgresql) on 127.0.0.1:5432 and creates the CalbeLor configuration database
# afresh from schema.sql. The tests and the README's connection string point at it:
#   Host=127.0.0.1;Port=5432;Database=calbelor_config;Username=calbelor;Password=calbelor
# Run as root (CI and the sessions are root).
set -e
cd "$(dirname "$0")"
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 <<'SQL'
SET client_min_messages = warning;
SELECT 'CREATE ROLE calbelor LOGIN PASSWORD ''calbelor''' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'calbelor')\gexec
-- The admin console (028) creates configuration databases on this server.
ALTER ROLE calbelor CREATEDB;
DROP DATABASE IF EXISTS calbelor_config WITH (FORCE);
CREATE DATABASE calbelor_config OWNER calbelor;
SQL
PGPASSWORD=calbelor psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U calbelor -d calbelor_config -f schema.sql
