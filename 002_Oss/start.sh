#!/usr/bin/env bash
# Starts the upload site on 127.0.0.1:PORT: nginx-light in front, mono-fastcgi-server4 on PORT+1 behind it.
# The object store's root folder is OSS_STORE (default: ./store beside this script). Ctrl-C stops both.
# Usage: bash 002_Oss/start.sh [PORT]
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fcgi_port=$((port + 1))
export OSS_STORE=${OSS_STORE:-$here/store}
mkdir -p "$OSS_STORE"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$port;
        root $here/src;
        index index.aspx;
        location / {
            include /etc/nginx/fastcgi.conf;
            fastcgi_param PATH_INFO "";
            fastcgi_index index.aspx;
            fastcgi_pass 127.0.0.1:$fcgi_port;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$here/src" /socket=tcp:127.0.0.1:$fcgi_port > "$run/fastcgi.log" 2>&1 &
fcgi_pid=$!
nginx -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $fcgi_pid $nginx_pid 2>/dev/null; wait; rm -rf "$run"' EXIT INT TERM
echo "upload site: http://127.0.0.1:$port/Upload_file.aspx (store: $OSS_STORE)"
wait
