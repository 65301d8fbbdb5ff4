#!/usr/bin/env bash
# Builds everything and runs all tests under Mono inside a virtual display.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build BrabeVex.sln -nologo -v:q -clp:ErrorsOnly || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=$(mktemp -d)
export MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/BrabeVex.Tests/bin/Debug/BrabeVex.Tests.dll -noshadow -parallel none -xml "$results/results.xml" "$@"
code=$?
python3 - "$results/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().findall("assembly")
except Exception:
    a = []
p = sum(int(x.get("passed", 0)) for x in a); f = sum(int(x.get("failed", 0)) + int(x.get("errors", 0)) for x in a)
print("%d passed, %d failed" % (p, f if a else max(f, 1)))
PY
rm -rf "$results"
exit $code
