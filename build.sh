#!/usr/bin/env bash
# Builds the program, the panel stand-in and the tests, then runs all tests under mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/MC16.Tests/MC16.Tests.csproj -nologo -v q
dotnet build stubs/PanelStandIn/PanelStandIn.csproj -nologo -v q -o stubs/bin/PanelStandIn
mkdir -p stubs/bin && gcc -shared -fPIC -o stubs/bin/modemlines.so stubs/modemlines.c -ldl
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net462/xunit.console.exe"
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/bin/modemlines.so"
run=(mono "$runner" tests/MC16.Tests/bin/Debug/net48/MC16.Tests.dll -parallel none)
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a "${run[@]}")
set +e
"${run[@]}" | tee /tmp/mc16-tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' /tmp/mc16-tests.log | tail -n 1)
total=$(echo "$summary" | sed 's/Total: \([0-9]*\).*/\1/')
failed=$(echo "$summary" | sed 's/.*Failed: \([0-9]*\)/\1/')
echo "tests: $((total - failed)) passed, $failed failed"
exit "$rc"
