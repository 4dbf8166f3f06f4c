#!/usr/bin/env bash
# Builds the site, creates its database where it is missing and serves it with
# fastcgi-mono-server4 behind nginx on http://127.0.0.1:$PORT (8080) until stopped.
# SITE (default src/) is the site's folder; NOBUILD=1 skips the build.
set -e
cd "$(dirname "$0")"
SITE=$(realpath "${SITE:-src}") PORT=${PORT:-8080} FCGI_PORT=${FCGI_PORT:-9000}
[ -n "$NOBUILD" ] || dotnet build src -c Release -v q -nologo
[ -f "$SITE/App_Data/calririxdb.sqlite" ] || sqlite3 "$SITE/App_Data/calririxdb.sqlite" < "$SITE/App_Data/schema.sql"
conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<NGINX
user www-data;
pid $conf/nginx.pid;
events {}
http {
    access_log off;
    client_max_body_size 10m;
    client_body_temp_path $conf/body;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
NGINX
chmod 755 "$conf"
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT &
fcgi=$!
nginx -e "$conf/error.log" -c "$conf/nginx.conf" -g 'daemon off;' &
web=$!
trap 'kill $fcgi $web 2>/dev/null; wait; rm -rf "$conf"' EXIT
trap 'exit 0' INT TERM
echo "serving $SITE on http://127.0.0.1:$PORT"
wait
