#!/usr/bin/env bash
# Starts a WebDAV server (Apache with mod_dav/mod_dav_fs) on 127.0.0.1 for the tests:
#   bash tests/webdav/start.sh <folder> <port>     (stop: bash tests/webdav/start.sh --stop <folder>)
# The folder holds the served files (<folder>/dav) and the server's own files (<folder>/run).
set -euo pipefail
if [ "${1:-}" = "--stop" ]; then
  if [ -f "$2/run/httpd.pid" ]; then
    pid=$(cat "$2/run/httpd.pid")
    kill "$pid" 2>/dev/null || true
    for i in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    rm -f "$2/run/httpd.pid"
  fi
  exit 0
fi
root=$(realpath -m "${1:?folder}"); port=${2:-8088}
if ! [ -x /usr/sbin/apache2 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq apache2 >/dev/null
fi
mkdir -p "$root/dav" "$root/run"
chmod 777 "$root/dav" "$root/run"
mods=/usr/lib/apache2/modules
cat > "$root/run/httpd.conf" <<CONF
ServerRoot "$root/run"
ServerName 127.0.0.1
Listen 127.0.0.1:$port
PidFile "$root/run/httpd.pid"
ErrorLog "$root/run/error.log"
LoadModule mpm_event_module $mods/mod_mpm_event.so
LoadModule authz_core_module $mods/mod_authz_core.so
LoadModule dav_module $mods/mod_dav.so
LoadModule dav_fs_module $mods/mod_dav_fs.so
LoadModule dav_lock_module $mods/mod_dav_lock.so
$( [ "$(id -u)" = 0 ] && printf 'User www-data\nGroup www-data' )
DAVLockDB "$root/run/davlock"
DocumentRoot "$root/dav"
<Directory "$root/dav">
  Dav On
  Require all granted
</Directory>
CONF
/usr/sbin/apache2 -f "$root/run/httpd.conf" -k start
for i in $(seq 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
  sleep 0.1
done
echo "WebDAV server did not start; see $root/run/error.log" >&2
exit 1
