#!/bin/bash
# The test command: builds the program and its tests, loads a fresh database (db/up.sh --fresh)
# and runs the xunit tests under Mono inside xvfb-run, closing with "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
NORRELIX_DB=norrelix_test bash db/up.sh --fresh
dotnet build tests/NorreLix.Tests.csproj -c Release -nologo -v q
RUNNER=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
OUT=$(mktemp)
set +e
xvfb-run -a mono "$RUNNER" tests/bin/Release/net48/NorreLix.Tests.dll -parallel none -noshadow "$@" | tee "$OUT"
rc=${PIPESTATUS[0]}
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$OUT" |
  { read t e f s && echo "xunit: $((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; }
exit $rc
