#!/usr/bin/env bash
# Starts the MariaDB server that stands in for SQL Server, with its data in .data/ of the checkout
# (ignored by git), on 127.0.0.1:3307. Creates the PMS database, an empty master database (the
# restore changes to it first) and PMS_test for the tests, the user pms, and loads the schema
# files of PmsBLayer/db in order into PMS and PMS_test (made anew with --fresh-test, as
# scripts/test.sh asks). Installs MariaDB when it is missing.
set -eu
top=$(cd "$(dirname "$0")/.." && pwd)
data="$top/.data"
sock="$data/mysqld.sock"
port=3307
if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
export PATH="$PATH:/usr/sbin"
mkdir -p "$data"
if [ ! -d "$data/mysql/mysql" ]; then
  mariadb-install-db --user=root --datadir="$data/mysql" --auth-root-authentication-method=socket >/dev/null
fi
if ! mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then
  (setsid mariadbd --user=root --datadir="$data/mysql" --socket="$sock" --port=$port \
    --bind-address=127.0.0.1 --pid-file="$data/mysqld.pid" --log-error="$data/mysqld.log" \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci </dev/null >/dev/null 2>&1 &)
  for i in $(seq 1 60); do
    mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
sql() { mariadb --socket="$sock" -uroot "$@"; }
sql -e "CREATE DATABASE IF NOT EXISTS master;
  CREATE USER IF NOT EXISTS 'pms'@'127.0.0.1' IDENTIFIED BY 'pms';
  CREATE USER IF NOT EXISTS 'pms'@'localhost' IDENTIFIED BY 'pms';
  GRANT ALL ON *.* TO 'pms'@'127.0.0.1'; GRANT ALL ON *.* TO 'pms'@'localhost';"
[ "${1:-}" = --fresh-test ] && sql -e "DROP DATABASE IF EXISTS PMS_test"
for db in PMS PMS_test; do
  sql -e "CREATE DATABASE IF NOT EXISTS $db"
  for f in "$top"/PmsBLayer/db/*.sql; do
    sql "$db" < "$f"
  done
done
