#!/bin/bash
# Builds the library and serves a site folder with it through Mono's ASP.NET
# (fastcgi-mono-server4 behind nginx) on 127.0.0.1:PORT, in the foreground until stopped.
# Usage: ./serve.sh PORT [SITE]   (SITE is example/ by default; the FastCGI server takes PORT+1)
# The site is copied to a temporary folder with the dll in its bin/, so the source folders stay unchanged.
set -e
root=$(cd "$(dirname "$0")" && pwd)
port=${1:?usage: serve.sh PORT [SITE]}
site=$(cd "${2:-$root/example}" && pwd)
dotnet build "$root/src/FenviTec.Common.Web.csproj" -nologo -v q --artifacts-path "$root/build"
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
cp -r "$site" "$run/site"
mkdir -p "$run/site/bin"
cp "$root/build/bin/FenviTec.Common.Web/debug/FenviTec.Common.Web.dll" "$run/site/bin/"
chmod -R a+rX "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$port;
    root $run/site;
    index Default.aspx;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_pass 127.0.0.1:$((port + 1));
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$run/site/" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" &
echo "Serving $site on http://127.0.0.1:$port/"
wait
