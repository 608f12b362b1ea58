#!/usr/bin/env bash
# Builds GPRS Control and runs its tests, or the program, with the stand-in GPRS module (stubs/).
#   bash run.sh test    installs the Debian packages that are missing, builds, runs all tests
#   bash run.sh start   the same install and build, then starts the program
set -eu
cd "$(dirname "$0")"
packages="mono-complete nunit-console libnunit-cil-dev xvfb xauth socat gcc"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
fi
[ -n "${DISPLAY:-}" ] || exec xvfb-run -a -s "-screen 0 1024x768x24" bash "$0" "$@"

xbuild /nologo /v:minimal GPRSControl.sln
gcc -shared -fPIC -O2 -Wall -o stubs/bin/pty-modem-lines.so stubs/pty-modem-lines.c -ldl

case "${1:-}" in
test)
    rm -f tests/bin/TestResult.xml
    # NUnit runs in one process and thread, so the forms live where the tests create them; its
    # runner is copied beside the tests, where the program's StartupPath, and so its INI, is.
    cp /usr/lib/nunit/nunit-console.exe* tests/bin/
    stubs/with-device.sh mono tests/bin/nunit-console.exe tests/bin/GPRSControl.Tests.dll -nologo -labels \
        -nothread -domain=None -result=tests/bin/TestResult.xml || true
    python3 - tests/bin/TestResult.xml <<'PY'
import sys, xml.etree.ElementTree as ET
r = ET.parse(sys.argv[1]).getroot()
failed = int(r.get('failures')) + int(r.get('errors'))
passed = int(r.get('total')) - failed
print('%d passed, %d failed' % (passed, failed))
sys.exit(1 if failed or not passed else 0)
PY
    ;;
start)
    stubs/with-device.sh mono src/GPRSControl/bin/GPRSControl.exe
    ;;
*)
    echo "usage: bash run.sh test|start" >&2
    exit 2
    ;;
esac
