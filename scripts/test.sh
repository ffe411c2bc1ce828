#!/usr/bin/env bash
# Builds everything and runs the tests under Mono.
source "$(dirname "${BASH_SOURCE[0]}")/common.sh"
source scripts/services.sh
need_packages mono-complete
start_mariadb
start_standin SqlServer dotnet SqlServer.dll 1433 "SQL Server stand-in on 127.0.0.1:1433"

dotnet build Backend.csproj -nologo -v q
dotnet test tests/Backend.Tests -nologo 2>&1 | tee "$RUN/test.log"
status=${PIPESTATUS[0]}
# The plain closing line: N passed, N failed.
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' "$RUN/test.log" | tail -n 1
exit "$status"
