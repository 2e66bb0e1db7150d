#!/usr/bin/env bash
# Installs what is missing (PostgreSQL, Mono), starts PostgreSQL, creates the role and database
# and loads db/schema.sql. Running it twice is harmless.
set -e
cd "$(dirname "$0")"
missing=""
ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1 || missing="$missing postgresql"
command -v mono >/dev/null || missing="$missing mono-complete"
if [ -n "$missing" ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
pg_lsclusters -h | awk '$4!="online"{print $1, $2}' | while read -r ver name; do pg_ctlcluster "$ver" "$name" start; done
as_postgres() { su postgres -c "$*"; }
if [ "$(as_postgres "psql -tAc \"select 1 from pg_roles where rolname='mes'\"")" != "1" ]; then
	as_postgres "psql -c \"create role mes login password 'mes'\""
fi
if [ "$(as_postgres "psql -tAc \"select 1 from pg_database where datname='mes'\"")" != "1" ]; then
	as_postgres "createdb -O mes mes"
fi
PGPASSWORD=mes PGOPTIONS="-c client_min_messages=warning" psql -q -v ON_ERROR_STOP=1 -h localhost -U mes -d mes -f schema.sql
