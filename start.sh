#!/usr/bin/env bash
# Starts the module: nginx on 127.0.0.1:${PORT:-8080} in front of fastcgi-mono-server4 on 127.0.0.1:${FASTCGI_PORT:-9000}.
# "bash start.sh stop" stops both. WEB_ROOT (default: web) is the web root served, RUN_DIR (default:
# /tmp/mailww-server) holds the servers' configuration, pid files and logs.
set -euo pipefail
cd "$(dirname "$0")"
run=${RUN_DIR:-/tmp/mailww-server}
web=${WEB_ROOT:-$PWD/web}
# A pid file is only used while its process is still this run's server.
if [ -f $run/nginx.pid ] && grep -Fqs "$run" /proc/$(cat $run/nginx.pid)/cmdline; then nginx -p $run -c $run/nginx.conf -s stop || true; fi
if [ -f $run/fastcgi.pid ] && grep -Fqs "$web" /proc/$(cat $run/fastcgi.pid)/cmdline; then kill "$(cat $run/fastcgi.pid)" || true; fi
rm -f $run/nginx.pid $run/fastcgi.pid
[ "${1:-}" = stop ] && exit 0
dotnet build mail.csproj -v q -nologo
[ -f $web/App_Data/mail.db ] || sqlite3 $web/App_Data/mail.db < $web/App_Data/schema.sql
mkdir -p $run/logs
cat > $run/nginx.conf <<CONF
pid $run/nginx.pid;
error_log $run/logs/error.log;
events {}
http {
  access_log $run/logs/access.log;
  server {
    listen 127.0.0.1:${PORT:-8080};
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $web\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:${FASTCGI_PORT:-9000};
    }
  }
}
CONF
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:$web /socket=tcp:127.0.0.1:${FASTCGI_PORT:-9000} > $run/logs/fastcgi.log 2>&1 &
echo $! > $run/fastcgi.pid
nginx -p $run -c $run/nginx.conf
echo "Open http://127.0.0.1:${PORT:-8080}/mailww.aspx ; stop with: bash start.sh stop"
