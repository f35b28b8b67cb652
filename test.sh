#!/usr/bin/env bash
# Builds every project and runs the xunit tests under Mono and Xvfb; ends with "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
# One build and test run at a time on this machine: they share bin/, obj/ and the test data folder.
exec 9>/tmp/pelreren-test.lock
flock 9
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" bin/Tests.dll -noshadow "$@" 2>&1 | tee "$log"
rc=$?
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
skipped=$(grep -oE 'Skipped: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
rm -f "$log"
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
