#!/bin/bash
# Starts MOBILE TRACK as on a phone: builds if needed, starts the back-end stand-in (stubs/MTCServer)
# on port 80, runs the app through the launcher (stubs/AndroidHost), which reads the user's
# actions from standard input and prints the screen after each, and stops the server at the end.
#
# usage: ./start.sh [--clean] [--seed FILE] [--server-data DIR] [--phone-data DIR] < actions
#   --clean             start with a clean phone and a clean server (both data folders removed)
#   --seed FILE         the server's seed, copied into its data folder at its first start
#                       (default stubs/MTCServer/seed.xml; or MT_SEED=FILE)
#   --server-data DIR   the server's data folder (default /tmp/mobiletrack/server; or MT_SERVER_DATA)
#   --phone-data DIR    the phone's data folder (default /data/data/com.fennenix.MobileTrack/files,
#                       the path the app's backups read; or MT_PHONE_DATA)
# The phone's settings come from the environment: ANDROID_ID, ANDROID_MANUFACTURER, ANDROID_MODEL,
# ANDROID_NETWORK (wifi/none), ANDROID_LOG=1 (the Android log on stderr). MT_BUILD=NAME uses the
# build under /tmp/mtbuild/NAME. The server's output goes to SERVER-DATA.log.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
SEED=${MT_SEED:-$ROOT/stubs/MTCServer/seed.xml}
SERVER_DATA=${MT_SERVER_DATA:-/tmp/mobiletrack/server}
PHONE_DATA=${MT_PHONE_DATA:-/data/data/com.fennenix.MobileTrack/files}
CLEAN=
while [ $# -gt 0 ]; do
  case "$1" in
    --clean) CLEAN=1 ;;
    --seed) SEED=$2; shift ;;
    --server-data) SERVER_DATA=$2; shift ;;
    --phone-data) PHONE_DATA=$2; shift ;;
    *) sed -n '2,15p' "$0" | sed 's/^# \{0,1\}//' >&2; exit 2 ;;
  esac
  shift
done

out() { if [ -n "$MT_BUILD" ]; then echo "/tmp/mtbuild/$MT_BUILD/$2/bin/Debug/$3"; else echo "$ROOT/$1/bin/Debug/$3"; fi; }
APP=$(out AndroidGUI AndroidGUI AndroidGUI.dll)
HOST=$(out stubs/AndroidHost AndroidHost AndroidHost.exe)
SERVER=$(out stubs/MTCServer MTCServer MTCServer.exe)

# Build when an output is missing or a source is newer than the app.
if [ ! -f "$APP" ] || [ ! -f "$HOST" ] || [ ! -f "$SERVER" ] || \
   [ -n "$(find . -path ./tests -prune -o \( -name '*.cs' -o -name '*.csproj' -o -path '*/Resources/*' \) -newer "$APP" -not -path '*/obj/*' -not -path '*/bin/*' -print -quit)" ]; then
  dotnet build MobileTrack.sln >&2
fi

# The back-end's host name points at this machine (a setting, not a code change).
if ! grep -q "apps.tracking.example" /etc/hosts; then
  echo "127.0.0.1 apps.tracking.example" >> /etc/hosts || { echo "start.sh: add '127.0.0.1 apps.tracking.example' to /etc/hosts" >&2; exit 1; }
fi
# So does the update's fixed address (Application.StartUpdate): an address of this machine, on lo.
ip -o addr show to 203.0.113.36 | grep -q . || ip addr add 203.0.113.36/32 dev lo || { echo "start.sh: run 'ip addr add 203.0.113.36/32 dev lo' as root" >&2; exit 1; }

if [ -n "$CLEAN" ]; then rm -rf "$PHONE_DATA" "$SERVER_DATA"; fi
mkdir -p "$SERVER_DATA" "$PHONE_DATA"
mono "$SERVER" --seed "$SEED" --data "$SERVER_DATA" > "${SERVER_DATA%/}.log" 2>&1 &
SERVER_PID=$!
trap 'S=$?; kill $SERVER_PID 2>/dev/null; wait $SERVER_PID 2>/dev/null || true; exit $S' EXIT
for i in $(seq 100); do
  (exec 3<>/dev/tcp/127.0.0.1/80) 2>/dev/null && break
  kill -0 $SERVER_PID 2>/dev/null || { cat "${SERVER_DATA%/}.log" >&2; exit 1; }
  sleep 0.2
done

mono "$HOST" --data "$PHONE_DATA" "$APP"
