#!/bin/bash
# The start command: brings up the database (db/up.sh), builds NorreLix and runs it under Mono,
# inside xvfb-run where there is no screen.
set -e
cd "$(dirname "$0")"
bash db/up.sh
dotnet build NorreLix.csproj -c Release -nologo -v q
if [ -n "$DISPLAY" ]; then exec mono bin/Release/net48/NorreLix.exe; fi
exec xvfb-run -a mono bin/Release/net48/NorreLix.exe
