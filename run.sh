#!/usr/bin/env bash
# ./run.sh test  : installs what is missing, builds src/Bin, creates the database, starts the
#                  site, runs the tests and stops what it started.
# ./run.sh start : the same without the tests; the site keeps running with the sample rows.
# ./run.sh stop  : stops the site.
set -euo pipefail
cd "$(dirname "$0")"
top=$PWD
run=$top/.run
port=${SITE_PORT:-8080}
fcgi_port=${FCGI_PORT:-9000}

install() {
    local missing=()
    command -v mono >/dev/null || missing+=(mono-devel)
    command -v fastcgi-mono-server4 >/dev/null || missing+=(mono-fastcgi-server4)
    command -v nginx >/dev/null || missing+=(nginx-light)
    command -v pg_ctlcluster >/dev/null || missing+=(postgresql)
    if [ ${#missing[@]} -gt 0 ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${missing[@]}"
    fi
}

build() {
    dotnet build DravanoDataAccess -c Release -nologo -v q
    dotnet build stubs/AjaxControlToolkit -c Release -nologo -v q
}

database() {
    local version
    version=$(ls /etc/postgresql | sort -n | tail -n 1)
    pg_ctlcluster "$version" main start 2>/dev/null || true
    su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
drop database if exists hrmod;
drop role if exists hrmod;
create role hrmod login password 'hrmod';
create database hrmod owner hrmod;
SQL
    PGPASSWORD=hrmod psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U hrmod hrmod -f db/schema.sql -f db/sample.sql
}

stop() {
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
    [ -f "$run/fcgi.pid" ] && kill "$(cat "$run/fcgi.pid")" 2>/dev/null || true
    rm -f "$run"/*.pid
}

host() {
    stop
    mkdir -p "$run"
    cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $top/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi_port;
        }
    }
}
CONF
    setsid fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:$fcgi_port > "$run/fcgi.log" 2>&1 &
    echo $! > "$run/fcgi.pid"
    nginx -c "$run/nginx.conf"
    for _ in $(seq 120); do
        curl -s -o /dev/null "http://127.0.0.1:$port/stubs/signin.aspx" && return 0
        sleep 1
    done
    echo "the site did not answer; see $run/fcgi.log" >&2
    return 1
}

case "${1:-}" in
    test)
        install; build; stop; database; host
        trap stop EXIT
        SITE_URL="http://127.0.0.1:$port/" dotnet test tests -nologo
        ;;
    start)
        install; build; stop; database; host
        echo "Sign in at http://127.0.0.1:$port/stubs/signin.aspx"
        ;;
    stop) stop ;;
    *) echo "usage: $0 test|start|stop" >&2; exit 2 ;;
esac
