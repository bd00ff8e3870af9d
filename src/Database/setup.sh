#!/usr/bin/env bash
# Brings up MariaDB for the server: installs it where missing, starts it without systemd,
# creates the database and its user from src/Configs.habdata and loads the schema. Safe to run twice.
set -euo pipefail
cd "$(dirname "$0")"
setting() { sed -n "s/^$1=//p" ../Configs.habdata | tr -d '\r'; }
HOST=$(setting mysql.host) PORT=$(setting mysql.port) USER=$(setting mysql.user) PASS=$(setting mysql.pass) NAME=$(setting mysql.name)

if ! command -v mariadbd >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if ! mariadb-admin --protocol=tcp -h "$HOST" -P "$PORT" ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
  nohup mariadbd --user=mysql --bind-address="$HOST" --port="$PORT" >/tmp/habsock3t-mariadb.log 2>&1 &
  for _ in $(seq 60); do
    mariadb-admin --protocol=tcp -h "$HOST" -P "$PORT" ping >/dev/null 2>&1 && break
    sleep 1
  done
fi

# The user may also make the test databases, whose names start with the database's
mariadb -u root <<SQL
CREATE DATABASE IF NOT EXISTS \`$NAME\`;
CREATE USER IF NOT EXISTS '$USER'@'%' IDENTIFIED BY '$PASS';
CREATE USER IF NOT EXISTS '$USER'@'localhost' IDENTIFIED BY '$PASS';
GRANT ALL PRIVILEGES ON \`$NAME%\`.* TO '$USER'@'%';
GRANT ALL PRIVILEGES ON \`$NAME%\`.* TO '$USER'@'localhost';
SQL
mariadb -u root "$NAME" < schema.sql
echo "MariaDB is up on $HOST:$PORT with database $NAME."
