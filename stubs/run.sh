#!/usr/bin/env bash
# Starts the stand-in for the E91-DTU device (see README) on a stand-in serial cable, runs the
# command given to it, then stops both.
#   bash stubs/run.sh [-m MODEL] COMMAND [ARG...]
# The cable is a pair of pseudo-terminals joined by socat. The program's end is $E91_PORT
# (default /tmp/ttyE91); the command runs with E91_PORT set and with LD_PRELOAD set to
# ptyioctl.so, which lets Mono's SerialPort open a pseudo-terminal. MODEL is the device type that
# the stand-in reports: SL30 (default) or SL37. A firmware upload is written to $E91_IAP_OUT
# (default /tmp/e91-firmware.bin).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
model=SL30
if [ "${1:-}" = "-m" ]; then model=$2; shift 2; fi
export E91_PORT=${E91_PORT:-/tmp/ttyE91}
export E91_IAP_OUT=${E91_IAP_OUT:-/tmp/e91-firmware.bin}

mkdir -p "$here/bin"
gcc -shared -fPIC -O2 -o "$here/bin/ptyioctl.so" "$here/ptyioctl.c" -ldl
dotnet build "$here/E91Device/E91Device.csproj" -nologo -v q -o "$here/bin/device" >/dev/null

work=$(mktemp -d /tmp/e91.XXXXXX)
pids=()
stop() {
  exec 3>&- 2>/dev/null || true
  [ ${#pids[@]} -gt 0 ] && kill "${pids[@]}" 2>/dev/null || true
  wait 2>/dev/null || true
  rm -f "$E91_PORT"
  rm -rf "$work"
}
trap stop EXIT
trap 'exit 143' INT TERM

socat pty,raw,echo=0,link="$E91_PORT" pty,raw,echo=0,link="$work/device" &
pids+=($!)
for _ in $(seq 100); do [ -e "$E91_PORT" ] && [ -e "$work/device" ] && break; sleep 0.05; done
# Held open here, so that socat does not end when the program closes its end of the cable.
exec 3<>"$E91_PORT"

LD_PRELOAD="$here/bin/ptyioctl.so" mono "$here/bin/device/E91Device.exe" "$work/device" "$model" >"$work/device.log" 2>&1 &
pids+=($!)
for _ in $(seq 200); do grep -q '^ready' "$work/device.log" 2>/dev/null && break; sleep 0.05; done
grep -q '^ready' "$work/device.log" || { cat "$work/device.log" >&2; exit 1; }
echo "E91-DTU stand-in ($model) on $E91_PORT; its log: $work/device.log" >&2

rc=0
LD_PRELOAD="$here/bin/ptyioctl.so" "$@" || rc=$?
exit $rc
