#!/usr/bin/env bash
# Starts the web service HospitalSvc on this machine (README: "Web service"): PostgreSQL with the
# main and CenDB databases (created with their schema, db/*.sql, when missing), fastcgi-mono-server4
# serving the site src/, and nginx in front of it on 127.0.0.1:$EFORM_WS_PORT (8092).
# "serve.sh stop" stops what serve.sh started.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${EFORM_WS_PORT:-8092}
run=${TMPDIR:-/tmp}/eform-ws-$port
url=http://127.0.0.1:$port/HospitalSvc.asmx
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else sudo -u postgres "$@"; fi; }
psql_pg() { as_postgres psql -X -q -v ON_ERROR_STOP=1 "$@"; }
read -r ver cluster status _ < <(pg_lsclusters -h | head -n 1) || true

if [ "${1:-}" = stop ]; then
  [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
  [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
  [ -f "$run/pg-started" ] && $sudo pg_ctlcluster "$ver" "$cluster" stop
  rm -rf "$run"
  exit 0
fi
mkdir -p "$run"

# PostgreSQL (Debian's cluster), its login role and the two databases
if [ -z "${ver:-}" ]; then
  ver=$(ls /usr/lib/postgresql | sort -n | tail -n 1); cluster=main; status=down
  $sudo pg_createcluster "$ver" "$cluster"
fi
if [ "$status" != online ]; then
  $sudo pg_ctlcluster "$ver" "$cluster" start
  touch "$run/pg-started"
fi
[ -n "$(psql_pg -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'eform'")" ] ||
  psql_pg -c "CREATE ROLE eform LOGIN PASSWORD 'eform'"
for db in cendb hospitalsvc; do
  [ -n "$(psql_pg -tAc "SELECT 1 FROM pg_database WHERE datname = '$db'")" ] && continue
  psql_pg -c "CREATE DATABASE $db OWNER eform ENCODING 'UTF8' TEMPLATE template0"
  psql_pg -d "$db" < "$here/db/$db.sql"
done

# the site behind nginx
curl -sf "$url/CheckWebService" > /dev/null && exit 0
[ -f "$here/src/bin/CLIP.eForm.Consent.WebService.dll" ] ||
  dotnet build "$here/CLIP.eForm.Consent.WebService.csproj" -nologo -v q
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$here/src" /socket=tcp:127.0.0.1:$((port + 1000)) \
  < /dev/null > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$port;
    root $here/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1000));
    }
  }
}
CONF
nginx -p "$run" -c "$run/nginx.conf" -e "$run/nginx.log"
for _ in $(seq 120); do
  curl -sf "$url/CheckWebService" > /dev/null && exit 0
  sleep 1
done
echo "HospitalSvc did not answer at $url; see $run/fastcgi.log" >&2
exit 1
