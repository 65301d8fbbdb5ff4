#!/usr/bin/env bash
# Builds and runs the ZonesLib example: bash examples/zones.sh 75 paris [--map]
set -e
cd "$(dirname "$0")/.."
dotnet build examples/ZonesExample/ZonesExample.csproj -v:q -nologo >/dev/null
exec mono examples/ZonesExample/bin/Debug/ZonesExample.exe "$@"
