#!/usr/bin/env bash
# Start of the stand-in database server: MariaDB in place of SQL Server (see README).
# Installs and starts MariaDB when needed, makes the database and user of example/appsettings.json
# and loads src/DAL/schema.sql. Rows already stored stay, so it runs again without harm.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mariadbd >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
  service mariadb start
fi
mariadb <<SQL
CREATE DATABASE IF NOT EXISTS barcode;
CREATE USER IF NOT EXISTS 'barcode'@'localhost' IDENTIFIED BY 'barcode';
GRANT ALL ON barcode.* TO 'barcode'@'localhost';
SQL
mariadb barcode < src/DAL/schema.sql
