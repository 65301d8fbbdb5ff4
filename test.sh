#!/usr/bin/env bash
# Builds everything and runs all tests under Mono inside a virtual display.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build BrabeVex.sln -nologo -v:q -clp:ErrorsOnly || exit 1
# The runner goes beside the tests, so that the program's folder (Application.StartupPath) holds its data files.
out=tests/BrabeVex.Tests/bin/Debug
cp -u "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.{console.exe,console.exe.config,runner.utility.net452.dll,runner.reporters.net452.dll} "$out"/
results=$(mktemp -d)
# A home and a temporary folder of its own for the run: Mono keeps its registry, settings and
# file-dialog state in the home, its file dialog falls back to ~/Desktop, and the tests' files go
# to a temporary folder that holds nothing else.
export HOME="$results/home" TMPDIR="$results/tmp"
mkdir -p "$HOME/Desktop" "$TMPDIR"
export MONO_IOMAP=all
# Printing under Mono goes through CUPS: as root, start its daemon and add the PDF printer (cups-pdf) if missing.
if [ "$(id -u)" = 0 ] && command -v cupsd >/dev/null && command -v lpadmin >/dev/null; then
	[ "$(LC_ALL=C lpstat -r)" = "scheduler is running" ] || cupsd
	lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
fi
xvfb-run -a mono "$out/xunit.console.exe" "$out/BrabeVex.Tests.dll" -noshadow -parallel none -xml "$results/results.xml" "$@"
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
