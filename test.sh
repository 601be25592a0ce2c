#!/bin/bash
# Builds everything and runs all tests under Xvfb. The last line says "N passed, N failed".
cd "$(dirname "$0")"
dotnet build image_translate.slnx -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
results=tests/bin/results.xml
rm -f "$results"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1200x24" \
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Debug/net48/tests.dll -noshadow -parallel none -xml "$results"
status=$?
python3 - "$results" "$status" <<'PY'
import sys, xml.etree.ElementTree as tree
try:
    assembly = tree.parse(sys.argv[1]).getroot().find("assembly")
    passed, failed = int(assembly.get("passed")), int(assembly.get("failed")) + int(assembly.get("errors", "0"))
except Exception:
    passed, failed = 0, 1
if sys.argv[2] != "0" and failed == 0:
    failed = 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY
