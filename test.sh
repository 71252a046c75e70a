#!/usr/bin/env bash
# Builds the module and the tests, then runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/tests.csproj -v q -nologo
packages=$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/tests.dll
