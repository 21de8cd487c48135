#!/usr/bin/env bash
# Builds and starts the program with the stand-in server (stubs/Server) on this machine, the program's
# addresses pointed at it. The library is the program's folder (Talbenor.Shell/bin/Debug/net48) unless
# LIBRARY names another. Without a display, run it as: xvfb-run -a bash run.sh
set -euo pipefail
cd "$(dirname "$0")"
port=${PORT:-8765}
dotnet build -v q -nologo Talbenor.Shell/Talbenor.Shell.csproj
dotnet build -v q -nologo stubs/Server/Server.csproj
out=Talbenor.Shell/bin/Debug/net48
sed -i -E -e "s#http://(library.example|books.google.com|localhost:[0-9]+)#http://localhost:$port#g" \
  -e "s#\"OnLineCheckHost\" value=\"[^\"]*\"#\"OnLineCheckHost\" value=\"localhost\"#" \
  -e "s#\"BaseInstallFolder\" value=\"[^\"]*\"#\"BaseInstallFolder\" value=\"${LIBRARY:-}\"#" "$out/Talbenor.Shell.exe.config"
mono stubs/Server/bin/Debug/net48/Talbenor.StandInServer.exe "$port" &
server=$!
trap 'kill $server' EXIT
MONO_IOMAP=all mono "$out/Talbenor.Shell.exe"
