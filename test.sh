#!/usr/bin/env bash
# Starts the program as the README says, builds the tests and runs them under Mono, then stops the program.
set -euo pipefail
cd "$(dirname "$0")"
bash start.sh
trap 'bash start.sh stop' EXIT
for i in $(seq 60); do curl -sf -o /dev/null "http://127.0.0.1:${PORT:-8080}/wwpbaseobjects.notauthorized.aspx" && break; sleep 1; done
dotnet build tests/tests.csproj -v q -nologo
packages=$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/tests.dll
