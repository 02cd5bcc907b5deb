#!/bin/bash
# Starts and stops the stand-in for the modem and alarm panel (devices these machines lack):
# a socat pty pair ($MC16_PORT for the program, $MC16_LINE for the stand-in) and PanelStandIn.exe.
#   bash stubs/panel.sh start [client.mc16] [phone]    builds the shim and the stand-in if needed
#   bash stubs/panel.sh stop
# The program side needs LD_PRELOAD=<repo>/stubs/bin/modemlines.so to open the pty as a serial port.
DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PORT="${MC16_PORT:-/dev/ttyUSB0}"
LINE="${MC16_LINE:-/tmp/mc16-line}"
LOG="${MC16_LOG:-/tmp/mc16-panel.log}"
EXE="$DIR/bin/PanelStandIn/PanelStandIn.exe"

stop() {
    for p in "$LINE.panel.pid" "$LINE.socat.pid"; do
        [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null
        rm -f "$p"
    done
}

case "$1" in
start)
    stop
    mkdir -p "$DIR/bin"
    if [ ! -f "$DIR/bin/modemlines.so" ] || [ "$DIR/modemlines.c" -nt "$DIR/bin/modemlines.so" ]; then
        gcc -shared -fPIC -o "$DIR/bin/modemlines.so" "$DIR/modemlines.c" -ldl || exit 1
    fi
    if [ ! -f "$EXE" ] || [ -n "$(find "$DIR/PanelStandIn" -name '*.cs*' -newer "$EXE")" ]; then
        dotnet build -nologo -v q -c Release -o "$DIR/bin/PanelStandIn" "$DIR/PanelStandIn" >/dev/null || exit 1
    fi
    nohup socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$LINE" > /dev/null 2>&1 &
    echo $! > "$LINE.socat.pid"
    for i in $(seq 50); do [ -e "$PORT" ] && [ -e "$LINE" ] && break; sleep 0.1; done
    [ -e "$LINE" ] || { echo "socat made no $PORT / $LINE" >&2; stop; exit 1; }
    args=(--line "$LINE")
    [ -n "$2" ] && args+=(--file "$2")
    [ -n "$3" ] && args+=(--phone "$3")
    nohup mono "$EXE" "${args[@]}" > "$LOG" 2>&1 &
    echo $! > "$LINE.panel.pid"
    for i in $(seq 100); do grep -q "stand-in on" "$LOG" 2>/dev/null && break; sleep 0.1; done
    cat "$LOG"
    ;;
stop)
    stop
    ;;
*)
    echo "usage: $0 start [client.mc16] [phone] | stop" >&2
    exit 2
    ;;
esac
