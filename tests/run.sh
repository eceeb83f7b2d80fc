#!/bin/bash
# Builds the program and its tests, runs them under Mono and prints "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
dotnet build Tests.csproj -c Release -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
out=$(MONO_IOMAP=all xvfb-run -a mono "$runner" bin/Release/net48/Tests.dll -noshadow 2>&1)
code=$?
echo "$out"
total=$(echo "$out" | sed -n 's/.*Total: \([0-9]*\).*/\1/p' | tail -1)
failed=$(echo "$out" | sed -n 's/.*Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2/p' | tail -1)
errors=${failed% *}; failed=${failed#* }
echo "$(( ${total:-0} - ${failed:-0} - ${errors:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
[ $code -eq 0 ] && [ -n "$total" ]
