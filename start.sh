#!/usr/bin/env bash
# Starts the program with its stand-ins (see README): the native libraries in stubs/lib,
# the shell stand-in stubs/bin/explorer.exe and the local server stand-in on 127.0.0.1:8765.
# Build first with the README's build command. Under xvfb-run when there is no display.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
export LD_LIBRARY_PATH="$top/stubs/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export PATH="$top/stubs/bin:$PATH"
export MONO_IOMAP=all
export GT_AUDIO_DEVICES="${GT_AUDIO_DEVICES:-$top/stubs/native/devices.txt}"
python3 "$top/stubs/server/server.py" 8765 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
exe="$top/App/bin/Debug/net48/VirtualMicrophone.exe"
if [ -n "${DISPLAY:-}" ]; then
    mono "$exe" "$@"
else
    xvfb-run -a -s "-screen 0 1280x800x24" mono "$exe" "$@"
fi
