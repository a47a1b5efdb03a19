#!/bin/bash
# Installs what is missing, builds, starts the database (the SQL Server stand-in on PostgreSQL) and serves
# the site on http://127.0.0.1:8080/. T-SQL script files given as arguments are run after the start.
set -e
cd "$(dirname "$0")"
R=$PWD
which mono mcs csharp fastcgi-mono-server4 nginx psql curl >/dev/null && ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1 || {
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel mono-csharp-shell mono-fastcgi-server4 nginx-light postgresql curl >/dev/null
}
dotnet build src -v q -nologo

B=$(ls -d /usr/lib/postgresql/*/bin | tail -1)
D=/var/lib/postgresql/congthi
as() { runuser -u postgres -- "$@"; }
sql() { as psql -h /tmp -p 5433 -U postgres -qAt "$@"; }
[ -f $D/PG_VERSION ] || { mkdir -p $D; chown postgres $D; as $B/initdb -D $D -U postgres >/dev/null 2>&1; }
as $B/pg_ctl status -D $D >/dev/null || as $B/pg_ctl start -w -D $D -l $D/log -o "-k /tmp -p 5433 -c listen_addresses=127.0.0.1" >/dev/null
CS=$(grep -o 'connectionString="[^"]*"' src/web.config | cut -d'"' -f2)
run() { MONO_PATH=src/bin csharp -r:src/bin/Npgsql.dll -r:src/bin/Stubs.dll \
  -e "try { SqlServerStandIn.RunScript(\"$CS\", \"$1\"); } catch (System.Exception e) { print(e.Message); System.Environment.Exit(1); }"; }
if [ -z "$(sql -c "SELECT 1 FROM pg_database WHERE datname = 'congthi'")" ]; then
  echo "SELECT 'CREATE ROLE congthi LOGIN' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'congthi')\gexec" | sql
  sql -c "CREATE DATABASE congthi OWNER congthi"
  run db/schema.sql
fi

pkill -f fastcgi-mono-server4 && while pgrep -f fastcgi-mono-server4 >/dev/null; do sleep 0.2; done || true
nohup fastcgi-mono-server4 /applications=/:$R/src /socket=tcp:127.0.0.1:9000 >/tmp/congthi-mono.log 2>&1 &
cat >/tmp/congthi-nginx.conf <<CONF
pid /tmp/congthi-nginx.pid;
error_log /tmp/congthi-nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $R/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c /tmp/congthi-nginx.conf -s reload 2>/dev/null || nginx -c /tmp/congthi-nginx.conf
for i in $(seq 60); do curl -sf http://127.0.0.1:8080/index.html >/dev/null && break; sleep 1; done
for f in "$@"; do run "$f"; done
echo "CongThi: http://127.0.0.1:8080/"
