#!/usr/bin/env bash
# The start: builds the game, starts the hall-of-fame stand-in on this machine, runs the game
# with that stand-in as its HTTP proxy (http_proxy, for the game's process only) and stops the
# stand-in after. Options go to the host (--platform NAME, --gamepad NAME, --data DIR, ...);
# commands are read from standard input, one a line.
set -e
cd "$(dirname "$0")"
for projekt in Host/Host.csproj stubs/HallOfFame/HallOfFame.csproj; do
	vystup=$(dotnet build "$projekt" -nologo -v q 2>&1) || { echo "$vystup" >&2; exit 1; }
done
port=${HALLOFFAME_PORT:-18642}
mkdir -p data
dotnet stubs/HallOfFame/bin/Debug/net10.0/HallOfFame.dll "$port" data/halloffame.txt >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet Host/bin/Debug/net10.0/Host.dll "$@"
