#!/usr/bin/env bash
# Starts the game as a player would: builds it, starts the game server stand-in on this machine, and runs
# the host (the Unity player stand-in) with the HTTP proxy pointing at that server. Commands come on
# standard input (see README). Saves go to $UNITY_DATA_PATH, by default ~/.local/share/IdleRpg.
set -euo pipefail
cd "$(dirname "$0")/.."
build=$(dotnet build IdleRpg.slnx -v q -nologo 2>&1) || { echo "$build" >&2; exit 1; }
version=$(sed -n 's:.*<Version>\(.*\)</Version>.*:\1:p' src/Game.csproj)
log=$(mktemp)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port 0 --version "${SERVER_VERSION:-$version}" >"$log" 2>/dev/null &
server=$!
trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
until grep -q listening "$log"; do sleep 0.1; done
export http_proxy="http://$(sed -n 's/listening on //p' "$log")" no_proxy=
dotnet stubs/Host/bin/Debug/net10.0/Host.dll "$@"
