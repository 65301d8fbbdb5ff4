#!/usr/bin/env bash
# Builds BrabeVex (incrementally) and starts it under Mono from bin/run, a copy of its output folder,
# which holds the program with the data files it reads beside it. Arguments go to the program.
# Stand-ins started with it: the SlimDX stand-in laid out as a GAC entry (MONO_GAC_PREFIX), the
# stand-in web services on localhost:8765 (unless something already listens there) and the
# stand-in update.exe beside the program.
set -e
cd "$(dirname "$0")"
dotnet build BrabeVex/BrabeVex.csproj -nologo -v:q -clp:ErrorsOnly
dotnet build stubs/WebServices/WebServices.csproj -nologo -v:q -clp:ErrorsOnly
dotnet build stubs/update/update.csproj -nologo -v:q -clp:ErrorsOnly
out=BrabeVex/bin/Debug
run=bin/run
export MONO_IOMAP=all

# The run folder: the build output plus update.exe (which Program.OkForUpdate copies and starts),
# without SlimDX.dll, which the program finds in the GAC below like an installed SlimDX.
mkdir -p "$run"
cp -ru "$out/." "$run/"
cp -u stubs/update/bin/Debug/update.exe "$run/"
rm -f "$run/SlimDX.dll"

# The SlimDX stand-in in a GAC of its own (MONO_GAC_PREFIX), installed with its own key for the
# program's references, and laid out as <prefix>/lib/mono/gac/<name>/<version>__<token>/<name>.dll
# for exactly the name, version and token Program's check asks (Mono finds the entry by its folder
# name; the stand-in cannot carry the real token).
asked=$(sed -n 's/.*IsAssemblyInGAC("\([^"]*\)").*/\1/p' BrabeVex/src/Program.cs)
name=${asked%%,*}
version=$(echo "$asked" | sed -n 's/.*Version=\([^,]*\).*/\1/p')
token=$(echo "$asked" | sed -n 's/.*PublicKeyToken=\([^,]*\).*/\1/p')
gac="$PWD/bin/gac"
gacutil -i "$out/$name.dll" -root "$gac/lib" > /dev/null
mkdir -p "$gac/lib/mono/gac/$name/${version}__$token"
cp -u "$out/$name.dll" "$gac/lib/mono/gac/$name/${version}__$token/"
export MONO_GAC_PREFIX="$gac${MONO_GAC_PREFIX:+:$MONO_GAC_PREFIX}"

# The stand-in web services (registration refuses, version check, crash reports kept in
# bin/crash-reports). The version served is this program's own, or $BRABEVEX_ONLINE_VERSION.
server=
if ! (exec 3<>/dev/tcp/127.0.0.1/8765) 2>/dev/null; then
  own=$(sed -n 's/.*AssemblyVersion("\([^"]*\)").*/\1/p' BrabeVex/src/AssemblyInfo.cs)
  mono stubs/WebServices/bin/Debug/WebServices.exe --port 8765 --version "${BRABEVEX_ONLINE_VERSION:-$own}" \
    --reports "$PWD/bin/crash-reports" > "$PWD/bin/webservices.log" 2>&1 &
  server=$!
  sleep 1
fi

set +e
mono "$run/BrabeVex.exe" "$@"
code=$?
[ -n "$server" ] && kill "$server" 2>/dev/null
exit $code
