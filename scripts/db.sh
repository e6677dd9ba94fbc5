#!/bin/bash
# Starts MariaDB (the stand-in for SQL Server) on 127.0.0.1:3306 with its own datadir under $MARS_RUN/db (default run/db),
# unless it is already up; then recreates the database `dbo`, the user mars and loads the project's schema, so each
# run starts clean. `scripts/db.sh stop` stops it.
set -e; cd "$(dirname "$0")/.."
db="${MARS_RUN:-$PWD/run}/db"; schema="$PWD/Mars.Repository.EF/EF30BookEntities.sql"
sql() { mariadb --socket="$db/mysqld.sock" -uroot "$@"; }
if [ "$1" = stop ]; then
  sql -e "select 1" >/dev/null 2>&1 && mariadb-admin --socket="$db/mysqld.sock" -uroot shutdown
  exit 0
fi
if ! sql -e "select 1" >/dev/null 2>&1; then
  mkdir -p "$db"
  [ -d "$db/data" ] || mariadb-install-db --user=mysql --datadir="$db/data" > "$db/install.log" 2>&1
  cat > "$db/my.cnf" <<EOF
[mysqld]
datadir=$db/data
socket=$db/mysqld.sock
pid-file=$db/mysqld.pid
log-error=$db/err.log
bind-address=127.0.0.1
port=${MARS_DB_PORT:-3306}
user=mysql
character-set-server=utf8mb4
collation-server=utf8mb4_unicode_ci
old_mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS
EOF
  chown -R mysql "$db"
  nohup mysqld --defaults-file="$db/my.cnf" > "$db/stdout.log" 2>&1 &
  for i in $(seq 30); do sql -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
  sql -e "select 1" >/dev/null 2>&1 || { echo "MariaDB did not start, see $db/err.log" >&2; exit 1; }
fi
sql <<EOF
DROP DATABASE IF EXISTS dbo;
CREATE DATABASE dbo CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'mars'@'127.0.0.1' IDENTIFIED BY 'marspass';
GRANT ALL ON dbo.* TO 'mars'@'127.0.0.1';
GRANT SELECT ON mysql.proc TO 'mars'@'127.0.0.1';
EOF
[ ! -f "$schema" ] || sql dbo < "$schema"
