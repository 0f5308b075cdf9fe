#!/usr/bin/env bash
# Builds the web application, makes its SQLite database from the shipped schema when it is missing,
# and serves it with fastcgi-mono-server4 behind nginx at http://127.0.0.1:${PORT:-8080}/ until Ctrl-C.
set -euo pipefail
cd "$(dirname "$0")"
web=$PWD/ProjectManagement.Web
run=$web/obj/run
port=${PORT:-8080}
fastcgi=${FASTCGI_PORT:-9000}

dotnet build "$web/ProjectManagement.Web.csproj"
mkdir -p "$web/App_Data" "$run/tmp"
[ -f "$web/App_Data/ProjectManagement.sqlite" ] || sqlite3 "$web/App_Data/ProjectManagement.sqlite" < ProjectManagement.EF/ProjectManagement.sql

cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_body_temp_path $run/tmp;
    fastcgi_temp_path $run/tmp;
    server {
        listen 127.0.0.1:$port;
        root $web;
        location / {
            fastcgi_pass 127.0.0.1:$fastcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

export TMPDIR=$run/tmp
fastcgi-mono-server4 --applications=/:"$web" --socket=tcp:127.0.0.1:$fastcgi &
mono_pid=$!
nginx -p "$run" -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait' INT TERM EXIT
echo "Serving http://127.0.0.1:$port/ (Ctrl-C stops)"
wait -n
