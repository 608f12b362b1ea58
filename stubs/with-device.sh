#!/usr/bin/env bash
# Stand-in for the GPRS module's serial line: runs CMD with the stand-in module (GprsModule.exe)
# answering on /dev/ttyUSB0, and ends what it started when CMD ends.
#   socat makes a pseudo-terminal pair: the program's end linked as /dev/ttyUSB0, the module's
#   end as /tmp/gprs-module. CMD runs with pty-modem-lines.so preloaded and MONO_IOMAP=all, in a
#   private mount namespace where /dev/null stands over /dev/ttyS*, so Find probes only the
#   stand-in. Needs root (mount namespace) and the build of run.sh.
# Usage: stubs/with-device.sh CMD [ARGS...]
set -u
here=$(cd "$(dirname "$0")" && pwd)
port=/dev/ttyUSB0
module=/tmp/gprs-module

socat pty,raw,echo=0,link=$port pty,raw,echo=0,link=$module &
socat_pid=$!
for _ in $(seq 50); do
    [ -e $port ] && [ -e $module ] && break
    sleep 0.1
done
mono "$here/bin/GprsModule.exe" $module "$here/gprs-module.txt" &
module_pid=$!
trap 'kill $module_pid $socat_pid 2>/dev/null; wait 2>/dev/null' EXIT

unshare -m bash -c 'for tty in /dev/ttyS*; do [ -e "$tty" ] && mount --bind /dev/null "$tty"; done
    LD_PRELOAD="$0/bin/pty-modem-lines.so" MONO_IOMAP=all exec "$@"' "$here" "$@"
