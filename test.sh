#!/usr/bin/env bash
# Builds the module and serves a copy of its web root (a database made fresh from the schema) from a run
# directory and ports of its own, builds the tests and runs them under Mono against that copy, then stops it.
# The user's web/ and running server are left as they are.
set -euo pipefail
cd "$(dirname "$0")"
export RUN_DIR=$(mktemp -d /tmp/mailww-test.XXXXXX)
export WEB_ROOT=$RUN_DIR/web PORT=${TEST_PORT:-18080} FASTCGI_PORT=${TEST_FASTCGI_PORT:-19000}
trap 'bash start.sh stop; rm -rf "$RUN_DIR"' EXIT
dotnet build mail.csproj -v q -nologo
mkdir -p $WEB_ROOT/App_Data
cp -r web/bin web/web.config $WEB_ROOT/
cp web/App_Data/schema.sql $WEB_ROOT/App_Data/
bash start.sh
for i in $(seq 60); do
  curl -sf -o /dev/null "http://127.0.0.1:$PORT/wwpbaseobjects.notauthorized.aspx" && break
  [ $i = 60 ] && { echo "The program never answered on port $PORT; see $RUN_DIR/logs" >&2; cat $RUN_DIR/logs/*.log >&2; exit 1; }
  sleep 1
done
dotnet build tests/tests.csproj -v q -nologo
packages=$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/tests.dll
