#!/usr/bin/env bash
# Builds BrabeVex (incrementally) and starts it under Mono from its output folder, which holds the
# program with the data files it reads beside it. Arguments go to the program.
set -e
cd "$(dirname "$0")"
dotnet build 005_BrabeVex/BrabeVex.csproj -nologo -v:q -clp:ErrorsOnly
run=005_BrabeVex/bin/Debug
export MONO_IOMAP=all
exec mono "$run/BrabeVex.exe" "$@"
