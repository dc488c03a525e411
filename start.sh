#!/usr/bin/env bash
# Starts the game: builds it, runs the balance server stand-in on 127.0.0.1 (port BALANCE_PORT, 8089
# by default) with http_proxy pointed at it, then host/, which reads commands from standard input.
set -euo pipefail
cd "$(dirname "$0")"
port=${BALANCE_PORT:-8089}
dotnet build host -v q --nologo >&2
dotnet build stubs/BalanceServer -v q --nologo >&2
dotnet stubs/BalanceServer/bin/Debug/net10.0/BalanceServer.dll "$port" >&2 &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.1; done
http_proxy="http://127.0.0.1:$port" dotnet host/bin/Debug/net10.0/Host.dll
