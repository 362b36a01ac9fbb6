#!/usr/bin/env bash
# Starts the stand-in server (stubs/Server) on 127.0.0.1, then the kiosk against it; the server
# stops when the kiosk ends. PORT (default 8080) picks the port, FELICA_READER the reader file
# (default stubs/reader.txt, made empty: no card). Put a card on the reader by writing its IDm:
#   echo 0102030405060708 > stubs/reader.txt     take it off:   : > stubs/reader.txt
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
port="${PORT:-8080}"
export FELICA_READER="${FELICA_READER:-$root/stubs/reader.txt}"
[ -e "$FELICA_READER" ] || : > "$FELICA_READER"

dotnet build "$root/FelicaTest.sln" -nologo -v q
gcc -shared -fPIC -o "$root/stubs/winmm/libwinmm.so" "$root/stubs/winmm/winmm.c"
export LD_LIBRARY_PATH="$root/stubs/winmm${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"

kiosk="$root/FelicaTest/bin/Debug/net48"
sed -i "s#<value>[^<]*/winlogin/</value>#<value>http://127.0.0.1:$port/winlogin/</value>#" "$kiosk/ARROW.exe.config"

# A server already answering on the port (started by hand) is used as it is and left running.
up() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
if ! up; then
  mono "$root/stubs/Server/bin/Debug/net48/StandInServer.exe" --port "$port" &
  server=$!
  trap 'kill $server 2>/dev/null || true' EXIT
  for _ in $(seq 50); do up && break; sleep 0.2; done
fi

mono "$kiosk/ARROW.exe" --baseUrl "http://127.0.0.1:$port/punch/"
