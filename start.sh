#!/usr/bin/env bash
# The start: builds the game, starts the hall-of-fame stand-in on this machine, runs the game
# with that stand-in as its HTTP proxy (http_proxy, for the game's process only) and stops the
# stand-in after. Options go to the host (--platform NAME, --gamepad NAME, --data DIR, ...);
# commands are read from standard input, one a line.
set -e
cd "$(dirname "$0")"
dotnet build Host/Host.csproj -nologo -v q >&2
dotnet build stubs/HallOfFame/HallOfFame.csproj -nologo -v q >&2
port=${HALLOFFAME_PORT:-18642}
mkdir -p data
dotnet stubs/HallOfFame/bin/Debug/net10.0/HallOfFame.dll "$port" data/halloffame.txt >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
http_proxy=http://127.0.0.1:$port dotnet Host/bin/Debug/net10.0/Host.dll "$@"
