#!/bin/bash
# Installs what building, testing and starting need: Mono, fastcgi-mono-server4, nginx, MariaDB (Debian's packages).
set -e
need=""
command -v mono >/dev/null && [ -e /usr/lib/mono/4.5/mcs.exe ] || need="$need mono-complete"
command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
command -v nginx >/dev/null || need="$need nginx-light"
command -v mysqld >/dev/null || need="$need mariadb-server"
if [ -n "$need" ]; then
  apt-get update -q >/dev/null
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need >/dev/null
fi
