#!/usr/bin/env bash
# Starts DL6: builds it, starts the web server stand-in on 127.0.0.1:8086 unless it is running,
# with --loggers also the logger stand-in with its two sample loggers, then runs DL6.exe.
set -e
cd "$(dirname "$0")"
dotnet build DL6.sln -v q -nologo >/dev/null
export MONO_IOMAP=all
if ! curl -s -o /dev/null http://127.0.0.1:8086/; then
  mono stubs/DLServer/bin/Debug/net48/DLServer.exe 8086 "$HOME/.dl6server" >/dev/null &
  sleep 1
fi
if [ "${1:-}" = "--loggers" ]; then
  mono stubs/DL6Logger/bin/Debug/net48/DL6Logger.exe /tmp/dl6devices stubs/DL6Logger/samples/*.txt >/dev/null &
  trap 'kill $! 2>/dev/null' EXIT
fi
cd src/DL6/bin/Debug/net48
mono DL6.exe
