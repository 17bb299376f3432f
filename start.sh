#!/usr/bin/env bash
# Starts the stand-in banner server on 127.0.0.1, then the example host with the server as its
# HTTP proxy, so that the game's banner requests reach it. Arguments go to the host (a seed).
set -e
cd "$(dirname "$0")"
dotnet build example -nologo -v q
dotnet build stubs/BannerServer -nologo -v q
port=${BANNER_PORT:-8642}
dotnet stubs/BannerServer/bin/Debug/net10.0/BannerServer.dll "$port" &
trap 'kill $!' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet example/bin/Debug/net10.0/Example.dll "$@"
