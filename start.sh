#!/usr/bin/env bash
# Starts the program on Linux: builds it if needed, starts the stand-in unit (stubs/EVC6Unit) on COM3
# in the folder run/ (where EW_6.ini and EW_6.adr are kept), then the program under Mono with the
# cable's stand-in, under an Xvfb of its own when there is no display. Arguments go to the stand-in unit (--5x5).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p stubs/bin run
[ -f stubs/bin/libserial_cable.so ] || gcc -shared -fPIC -O2 -o stubs/bin/libserial_cable.so stubs/serial_cable.c -ldl
dotnet build src -nologo -v q >/dev/null
dotnet build stubs/EVC6Unit -nologo -v q >/dev/null
export MONO_IOMAP=all
# File > Print needs a printer known to CUPS (Debian: cups-daemon, cups-client): starts CUPS and,
# when it has no printer, adds one named EW6 that prints to /dev/null.
if command -v cupsd >/dev/null && command -v lpadmin >/dev/null; then
    pgrep -x cupsd >/dev/null || { cupsd; sleep 1; }
    lpstat -e 2>/dev/null | grep -q . || lpadmin -p EW6 -E -v file:///dev/null
fi
cd run
mono ../stubs/EVC6Unit/bin/Debug/net48/EVC6Unit.exe COM3 "$@" &
pids=$!
trap 'kill $pids' EXIT
# Without a display the program gets an Xvfb of its own, which outlives a language restart.
if [ -z "${DISPLAY:-}" ]; then
    n=90; while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
    Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 &
    pids="$pids $!"
    export DISPLAY=:$n
fi
sleep 1
exe="$(cd .. && pwd)/src/bin/Debug/net48/EasyWriter_6.exe"
LD_PRELOAD="$PWD/../stubs/bin/libserial_cable.so" mono "$exe"
# A language change restarts the program (Application.Restart) in a new process: keep the unit while it runs.
while pgrep -f "$exe" >/dev/null; do sleep 1; done
